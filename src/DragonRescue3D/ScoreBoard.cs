/*
 * Shows the loaded scene's name as the level and the score as "score/totalScore", for example
 * "1500/13000".
 */
using UnityEngine;

namespace DragonRescue3D
{
	public class ScoreBoard : MonoBehaviour
    {
        public TextMesh level;
		// Use this for initialization
		void Start ()
		{
            SetLevel();
		}
		
		public void SetScore(int score)
		{
			TextMesh scoreText = GetComponent<TextMesh>();
			scoreText.text = score + "/" + GamePlayManager.instance.totalScore;
		}

        public void SetLevel()
        {
            level.text = Application.loadedLevelName;
        }
	}

}
