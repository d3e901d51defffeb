/*
 * Runs one level's session: it keeps a running score in PlayerPrefs and mirrors it on the
 * ScoreBoard, holds the sound on/off preference, and decides when the level ends. Other scripts
 * reach it through the static instance and call AddScore as points change and UpdateStatus after
 * anything that may end the level. Unless a check is already pending or the level is over, each
 * such call starts a coroutine that waits four seconds, then checks for success or failure, shows
 * an EndLvlMsg and stops the music.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace DragonRescue3D
{


	
	public class GamePlayManager : MonoBehaviour
	{
		
		private ScoreBoard _scoreBoard;
		
		public EndLvlMsg _msgPrefab;
		
		public AudioClip _backgroundMusic;
		
		private bool _finishedLevel;
		
		private bool _updatingStatus;

        public GameObject Rocket;

        public static GamePlayManager instance;

        public int totalScore;
		
		#region Properties
		
		public bool IsSoundActive
		{
			get
			{
                // A missing key reads as 1, so sound is on until it is turned off.
                return PlayerPrefs.GetInt("DragonRescue3D.Sound", 1) != 0;
            }
		}
		
		#endregion
		
		#region MonoBehaviour messages
		
		void Awake()
		{
            // Set in Awake so that Start methods, including the SetScore call below, can already
            // use it.
            instance = this;
		}	
		// Use this for initialization
		void Start ()
		{
			_scoreBoard = FindObjectOfType( typeof(ScoreBoard) ) as ScoreBoard;
			
			if (_scoreBoard != null)
			{
				// The stored score is reset only when a ScoreBoard is found.
				_scoreBoard.SetScore(0);
				PlayerPrefs.SetInt("DragonRescue3D.Score", 0);
			}
			
			AudioListener.pause = !IsSoundActive;
			
			audio.clip = _backgroundMusic;
			audio.Play();
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
		
		#endregion
		
		#region Public methods
		
		public void UpdateStatus()
		{
			// _updatingStatus keeps a second check from starting while one is waiting, and a
			// coroutine cannot be started on an inactive object.
			if ( gameObject.activeInHierarchy && !_finishedLevel && !_updatingStatus )
			{
				StartCoroutine("UpdateStatusCR");
			}
		}
		
		public void ActivateSounds(bool playSounds)
		{
			if (playSounds)
			{
				PlayerPrefs.SetInt("DragonRescue3D.Sound", 1);
				AudioListener.pause = false;
			}
			else
			{
				PlayerPrefs.SetInt("DragonRescue3D.Sound", 0);
				AudioListener.pause = true;
			}
		}
		
		#endregion
		
		#region Private methods
		
		private IEnumerator UpdateStatusCR()
		{
			_updatingStatus = true;
			
			yield return new WaitForSeconds(4);
			
			UnityEngine.Object[] blocks = FindObjectsOfType(typeof(DestructibleBlock));
			UnityEngine.Object[] remainingDragons = FindObjectsOfType(typeof(Dragon));
			
			bool matchingBlocksRemaining = false;
			
			foreach (DestructibleBlock block in blocks)
			{
				if (block.FindAdjacentBlocks().Count() > 0)
				{
					matchingBlocksRemaining = true;
					break;
				}
			}
				
			// No more dragons, level complete!!
            if (remainingDragons.Length == 0)
			{
				// Level complete!
				_finishedLevel = true;
				
				Vector3 msgPos = new Vector3(transform.position.x, transform.position.y, -6.5F);
				EndLvlMsg endLvlOptions = Instantiate(_msgPrefab, msgPos, transform.rotation) as EndLvlMsg;
				
				audio.Stop();
				
				endLvlOptions.ShowLevelSucceeded();
			}
			// No more moves left, and no more blocks to break: level failed
			else if (!matchingBlocksRemaining && blocks.Length > 0 && Rocket == null)
			{
				// Level failed!
				_finishedLevel = true;
				
				// Reached only when blocks remain, none of them has an adjacent match, and Rocket
				// is null or destroyed; otherwise the level goes on.
				Vector3 msgPos = new Vector3(transform.position.x, transform.position.y, -6.5F);
				EndLvlMsg endLvlOptions = Instantiate(_msgPrefab, msgPos, transform.rotation) as EndLvlMsg;
				
				audio.Stop();
				
				endLvlOptions.ShowLevelFailed(remainingDragons.Length);
			}
			
			_updatingStatus = false;
		}

        public void AddScore(int score)
        {
                // The change can be negative, as with the -2000 charged for firing the rocket.
                int newScore = PlayerPrefs.GetInt("DragonRescue3D.Score");
                newScore += score;
                PlayerPrefs.SetInt("DragonRescue3D.Score", newScore);
                _scoreBoard.SetScore(newScore);
           
        }
		
		#endregion
	}

	

}
