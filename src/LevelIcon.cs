/*
 * Shows one level button in the level-select grid, in either a locked or an unlocked state. Once
 * unlocked, a click stores the chosen level in user data and loads the gameplay scene through the
 * loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class LevelIcon : MonoBehaviour
{
    public Text levelText;
    public Image lockimage;
    public Image[] stars;
    public Image star;
    public int level;
    public int starCount;
    public bool islock;

	// Use this for initialization
	void Start () {    
	}

    public void SetLock()
    {
        islock = true;
        lockimage.enabled = true;
        // Scaling to zero hides the star group but keeps it in the layout.
        star.transform.localScale = Vector3.zero;
        levelText.text = string.Empty + level;
    }

    public void SetUnLock()
    {
        islock = false;
        lockimage.enabled = false;
        star.transform.localScale = Vector3.one;
        levelText.text = string.Empty + level;
        // Only the first starCount images are enabled. With 3 images and starCount 2, indices 0
        // and 1 show and index 2 is hidden.
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < starCount)
            {
                stars[i].enabled = true;
            }
            else
            {
                stars[i].enabled = false;
            }
        }
    }

    public void OnClick()
    {
        // The click sound plays even when the level is locked.
        MasterAudio.PlaySound("Menu_Click01");
        if (!islock)
        {
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("ingameDay", "Loading");
        }
    }
}
