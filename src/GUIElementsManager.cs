/*
 * Saves and restores the local position and scale of this object's direct children through a text
 * file with one line per child. Save writes the file for currentPlatform and currentModel,
 * prefixed with HUD when isHUD is set. Load reads the matching Resources text asset for the given
 * platform and model, or the ToLoad ones, and applies each line to the child of the same name.
 */
using UnityEngine;

public class GUIElementsManager : MonoBehaviour 
{
	public Platform currentPlatform;
	public Model currentModel;
	public Platform platformToLoad;
	public Model modelToLoad;
	public bool isHUD;

	private string configurationContent;
	private Transform guiElement;
	private TextAsset configurationText;
	private string scaleAux;
	private string positionAux;
	private string[] elements;
	private string[] row;
	private string[] transformationString;
	private Vector3 transformationVector;

	public void Load()
	{

		if(!isHUD)
		{
			// Resources.Load takes the name without extension, so this matches the .txt that Save
			// writes for the same prefix, platform and model.
			configurationText = (TextAsset)Resources.Load(string.Empty + platformToLoad + modelToLoad , typeof(TextAsset));
		}
		else
		{
			configurationText = (TextAsset)Resources.Load("HUD" + platformToLoad + modelToLoad , typeof(TextAsset));
		}

		ParseConfigurationFile();

	}

	public void Load(Platform platform , Model model)
	{

		if(!isHUD)
		{
			configurationText = (TextAsset)Resources.Load(string.Empty + platform + model , typeof(TextAsset));
		}
		else
		{
			configurationText = (TextAsset)Resources.Load("HUD" + platform + model , typeof(TextAsset));
		}		
		ParseConfigurationFile();
	}

	public void Save()
	{
		CreateConfigurationFile();
		System.IO.File.WriteAllText(Application.dataPath + "/Resources/" + (isHUD ? "HUD" : string.Empty) + currentPlatform + currentModel + ".txt", configurationContent);
	}

	private void CreateConfigurationFile()
	{

		configurationContent = string.Empty;

		for(int i = 0; i<transform.childCount;i++)
		{
			guiElement = transform.GetChild(i);
			
			scaleAux = string.Empty;
			positionAux = string.Empty;
			
			positionAux =  	string.Empty +
				guiElement.localPosition.x + "," +
				guiElement.localPosition.y + "," +
				guiElement.localPosition.z;
			
			scaleAux = 		string.Empty +
				guiElement.localScale.x + "," +
				guiElement.localScale.y + "," +
				guiElement.localScale.z;
			
			
			// Each line reads name|x,y,z|x,y,z with position first and then scale, e.g.
			// Score|10,20,0|1,1,1.
			configurationContent +=		string.Empty + 
				guiElement.name + "|" + 
				positionAux + "|" +
				scaleAux + "\n";
		}

	}

	private void ParseConfigurationFile()
	{
		configurationContent = configurationText.text;
		elements = configurationContent.Split('\n');
		
		for(int i=0; i < elements.Length; i++)
		{
			row = elements[i].Split('|');
			// Lines without exactly three fields, such as the empty one after the final newline,
			// are skipped.
			if(row.Length == 3)
			{
				// The name in the file must match a direct child of this object.
				guiElement = transform.FindChild(row[0]);
				//position
				transformationString = row[1].Split(',');
				transformationVector.x = float.Parse(transformationString[0]);
				transformationVector.y = float.Parse(transformationString[1]);
				transformationVector.z = float.Parse(transformationString[2]);
				guiElement.localPosition = transformationVector;
				//scale
				transformationString = row[2].Split(',');
				transformationVector.x = float.Parse(transformationString[0]);
				transformationVector.y = float.Parse(transformationString[1]);
				transformationVector.z = float.Parse(transformationString[2]);
				guiElement.localScale = transformationVector;
			}
		}
	}
}
