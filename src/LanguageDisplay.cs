/// <summary>
/// The saved "Lang" values.
/// </summary>
public enum LanguageDisplay {
	Arabic = 1,
	English = 2
}
