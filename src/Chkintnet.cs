/*
 * Checks internet access at scene start by fetching a web page and looking for a known marker in
 * its first characters. On failure it sets the "No connection" text and hides the interface. On
 * success it hides that notice, shows the interface and activates the Arabic or English object
 * from the saved language, with English as the default.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class Chkintnet : MonoBehaviour {

	public GameObject interfaceF;
	public GameObject guitextInternet;

	public GameObject AR;
	public GameObject EN;
	public GUIText Internet;

	/// <summary>
	/// Returns the first characters of the response, or an empty string when the request throws or
	/// the status falls outside 200 to 298.
	/// </summary>
	public string GetHtmlFromUri(string resource) {
		
		
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		
		
		
		try {					
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse()) {
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				
				if (isSuccess) {
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{ 
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];	    	
						reader.Read(cs, 0, cs.Length);
						
						foreach(char ch in cs) {
							html +=ch;
						}
					}		
				}				
			}	
		}
		catch {
			
			return string.Empty; 
		}
		
		
		return html;
		
		
	}
	void Start () 
	{ 

		int Lang = PlayerPrefs.GetInt("Lang");
		

		String html = GetHtmlFromUri("http://google.com");
		// An empty result covers both a thrown exception and a non-success status.
		if (html == string.Empty)
		{	
			// there is no Connection 

				Internet.text = "No connection ";
				interfaceF.SetActive(false);			
		}

		else
	{
			if(!html.Contains("schema.org/WebPage"))
			{
				

				Internet.text = "No connection ";

				interfaceF.SetActive(false);
			} 
		
			else {

			
		
			guitextInternet.SetActive(false);
			
			interfaceF.SetActive(true);

			if (Lang == (int)LanguageDisplay.Arabic) { 

			AR.SetActive(true);
			
			} 
			else if (Lang == (int)LanguageDisplay.English) { 

			EN.SetActive(true);

			} 

			else 
			{  
				EN.SetActive(true);
			}


			}
		
	}
}
}
