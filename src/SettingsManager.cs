/*
 * Restores the saved graphics quality into three toggles and the engine's quality level, and shows
 * a recommended level based on device memory. Each setter acts only when passed true, so it can be
 * wired to a toggle's change event. Turning a toggle off does nothing. Turning one on clears the
 * other two, saves 1, 2 or 3 under "Quality Level" and applies that engine index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
	public Toggle lowToggle;
	public Toggle mediumToggle;
	public Toggle highToggle;
	public Text recommendedSettingsText;
	public Text recommendedStartWalaText;

	void Start() 
	{
		CheckQuality();
		CheckRecommended();
	}

	void CheckQuality()	
	{
		// GetInt returns 0 when the key is absent, so a first run or an unknown value falls back
		// to low.
		if(PlayerPrefs.GetInt("Quality Level")==1)
		{
			LowQualitySettings(true);	
		}
		else if(PlayerPrefs.GetInt("Quality Level")==2)
		{
			MediumQualitySettings(true);	
		}
		else if(PlayerPrefs.GetInt("Quality Level")==3)
		{
			HighQualitySettings(true);	
		}
		else
		{
			LowQualitySettings(true);
		}
	}


	public void LowQualitySettings(bool qualityIndexLow)
	{
		if(qualityIndexLow== true)
		{
			lowToggle.isOn = true;
			mediumToggle.isOn = false;
			highToggle.isOn = false;
			PlayerPrefs.SetInt("Quality Level",1);
			QualitySettings.SetQualityLevel(1);
			SoundManager.instance.click.Play();
		}
	}

	public void MediumQualitySettings(bool qualityIndexMedium)
	{
		if(qualityIndexMedium== true)
		{
			lowToggle.isOn = false;
			mediumToggle.isOn = true;
			highToggle.isOn = false;
			PlayerPrefs.SetInt("Quality Level",2);
			QualitySettings.SetQualityLevel(2);
			SoundManager.instance.click.Play();
		}
	}

	public void HighQualitySettings(bool qualityIndexHigh)
	{
		if(qualityIndexHigh== true)
		{
			lowToggle.isOn = false;
			mediumToggle.isOn = false;
			highToggle.isOn = true;
			PlayerPrefs.SetInt("Quality Level",3);
			QualitySettings.SetQualityLevel(3);
			SoundManager.instance.click.Play();
		}
	}
	void CheckRecommended()
	{
		// Sizes are in megabytes, and either memory test can pick the lower tier: 2048 MB of
		// graphics memory with 1024 MB of RAM still gives Low, because the RAM alone passes the
		// first test.
		if((SystemInfo.graphicsMemorySize>=0 && SystemInfo.graphicsMemorySize<=256) || (SystemInfo.systemMemorySize>=0 && SystemInfo.systemMemorySize<=1024))
		{
			recommendedSettingsText.text = "Low Quality ";
			recommendedStartWalaText.text = "Low Quality ";
		}
		else if((SystemInfo.graphicsMemorySize>256 && SystemInfo.graphicsMemorySize<=512) || (SystemInfo.systemMemorySize>1024 && SystemInfo.systemMemorySize<=2048))
		{
			recommendedSettingsText.text = "Medium Quality";
			recommendedStartWalaText.text = "Medium Quality";
		}
		else if(SystemInfo.graphicsMemorySize>512 || SystemInfo.systemMemorySize>2048)
		{
			recommendedSettingsText.text = "High Quality";
			recommendedStartWalaText.text = "High Quality";
		}
	}
}
