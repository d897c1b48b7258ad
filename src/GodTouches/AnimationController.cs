/*
 * Forwards animation callbacks to the AdventureController on the object named QuestionCanvas or to
 * the PrologueController on PrologueCanvas, finding that object by name on each call. These
 * private parameterless methods have no callers here; Unity can invoke such methods by name, as
 * animation events do.
 */
using UnityEngine;

namespace GodTouches
{
	public class AnimationController : MonoBehaviour
	{
	    // Start is called before the first frame update
	    void Start(){
	    	
	    }

	    // Update is called once per frame
	    void Update(){
	    }

	    //日付変更アニメーション終了時
	    private void OnDayChangeAnimeEnd(){
	    	// Ends a day transition by loading the next question, which also lets answer clicks
	    	// through again.
	    	GameObject gameController = GameObject.Find("QuestionCanvas");
	    	gameController.GetComponent<AdventureController>().reloadResult();
	    }
	    //日付変更アニメーション時
	    private void OnDayChangeAnimeNow(){
	    	GameObject gameController = GameObject.Find("QuestionCanvas");
	    	gameController.GetComponent<AdventureController>().dayChange();
	    }
	    //次の質問に行くアニメーション中にやりたいこと。
	    private void OnNextQuestionAnimeNow(){
	    	GameObject gameController = GameObject.Find("QuestionCanvas");
	    	gameController.GetComponent<AdventureController>().textReset();
	    }
	    //日付変更アニメーション時
	    private void OnDayChangeAnimeNow2(){
	    	GameObject gameController = GameObject.Find("QuestionCanvas");
	    	// dayEnd changes scenes only once all nine answers are in.
	    	gameController.GetComponent<AdventureController>().dayEnd();
	    }
	    private void OnPrologueAnimeEnd(){
	    	GameObject prologueController = GameObject.Find("PrologueCanvas");
	    	prologueController.GetComponent<PrologueController>().startPrologue();
	    }
	    private void OnPrologueAnimeNow(){
	    	GameObject prologueController = GameObject.Find("PrologueCanvas");
	    	prologueController.GetComponent<PrologueController>().startAdventure();
	    }
	    private void OnPrologueEnd(){
	    	GameObject gameController = GameObject.Find("QuestionCanvas");
	    	gameController.GetComponent<AdventureController>().startAdventure();
	    }
	}
}
