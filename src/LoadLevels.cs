/// <summary>
/// The saved "Stage" indices, one for each stage.
/// </summary>
public enum LoadLevels {
	level0 = 0,
	level1 = 1,
	level2 = 2,
	level3 = 3,
	level4 = 4
}
