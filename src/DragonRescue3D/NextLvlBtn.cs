/*
 * On click, awards stars for the current level by comparing the stored score with the manager's
 * totalScore, marks the level completed and loads the MainLevel scene.
 */
using UnityEngine;

namespace DragonRescue3D
{
    public class NextLvlBtn : MonoBehaviour
    {
        void OnMouseDown()
        {
          int score = PlayerPrefs.GetInt("DragonRescue3D.Score");
          // totalScore/1.3 is a double, so the cut is not rounded: with totalScore 13000, a score
          // of 10000 or more earns three stars, 6500 up to 9999 earns two, and anything below 6500
          // earns one.
          if (score >= GamePlayManager.instance.totalScore/1.3)
          {
              MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
              MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
              MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
              
          }
          else if (score < GamePlayManager.instance.totalScore / 1.3 && score >= GamePlayManager.instance.totalScore / 2)
          {
              MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
              MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
          }
          else if (score < GamePlayManager.instance.totalScore / 2)
          {
              MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
          }
          // Runs whatever the star count.
          MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
            MadLevelManager.MadLevel.LoadLevelByName("MainLevel");

        }
    }
}
