/*
 * Builds the level-select screen by creating one LevelIcon for each GameData key of the
 * "LevelData" schema. Each icon gets its number, stars and lock state from that key's record. The
 * page showing the current level is opened first, and the day/night toggle is tied to the
 * "DayTime" UI tween.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class LevelSelect : MonoBehaviour
{

    public List<GDELevelDataData> levelDataList = new List<GDELevelDataData>();
    public LevelListMaker maker;
    public PageSelect pageSelect;

	// Use this for initialization
	void Start ()
    {
        List<string> keys = new List<string>();
        List<string> result = Main.Sington().GetKeysBySchema("LevelData");
        foreach(string key in result)
        {
            keys.Add(key);
        }
        List<GameObject> levelIconList = maker.MakeList(keys.Count);
        for (int i = 0; i < levelIconList.Count; i++)
        {
            GDELevelDataData level;
            Main.Sington().GetGameDate().TryGetCustom(keys[i], out level);
            levelDataList.Add(level);
            // The first five characters of the key are dropped, so a key like "level12" gives
            // level 12. This matches the "level" + index keys that Main.GetNowLevelData reads.
            levelIconList[i].GetComponent<LevelIcon>().level = int.Parse(level.Key.Remove(0,5));
            levelIconList[i].GetComponent<LevelIcon>().starCount = level.nowStars;
            if (level.isunlcok == false)
            {
                levelIconList[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                levelIconList[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }
        // On entry the tween is set to its end state without animation.
        FreshTime(true);
        // The 1-based current level is mapped to a page and clamped to the valid range. With
        // nowlevel 7, maxPage 3 and 12 icons, (6 × 3 / 12) = 1.5, which truncates to page 1.
        pageSelect.nowPage = Mathf.Clamp((int)((Main.Sington().GetUserData().nowlevel - 1 ) * pageSelect.maxPage *1f / levelIconList.Count), 0, pageSelect.maxPage - 1) ;

	}

    public void Back()
    {
        Loading.LoadScene("Garage", "Loading");
    }
    public void ToggleDayAndNight()
    {
        // Presses are ignored while the tween is still running, so the flag and the visuals cannot
        // fall out of step.
        if (UITween.GetIsTweening("DayTime") == false)
        {
            Main.Sington().GetUserData().isDayTime = !Main.Sington().GetUserData().isDayTime;
            FreshTime(false);
        }
    }

    private void FreshTime(bool withoutTween)
    {
        if (Main.Sington().GetUserData().isDayTime == true)
        {
            if (withoutTween == true)
            {
                UITween.SetTweenTarget("DayTime");
            }
            else
            {
                UITween.ShowTween("DayTime");
            }

        }
        else
        {
            if (withoutTween == true)
            {
                UITween.SetTweenHide("DayTime");
            }
            else
            {
                UITween.HideTween("DayTime");
            }
        }
    }
}
