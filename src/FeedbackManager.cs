/*
 * Drives on-screen play feedback. It moves and bursts shared particle systems and writes the
 * bounce counter, level info and score texts, padding numbers with faded leading zeros.
 * UpdateScore raises GameController's CurrentScore and starts UpdateNumber. UpdateNumber moves the
 * private _tempNumber up by one each fixed update until it reaches that target, so the shown score
 * counts up instead of jumping. _countUp keeps the running coroutine so a new gain can stop it and
 * carry on from the value on screen.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This class acts as a central unit that will
/// call feedbacks depending on the event.
/// </summary>
public class FeedbackManager : Singleton<FeedbackManager>
{
    public ParticleSystem CollisionParticle;
    public ParticleSystem EndParticles;
    public TextMesh BounceCounter;

    public TextMesh BestScore;

    public TextMesh CurrentScore;

    public TextMesh LevelInfos;

    public GameObject TapToRetry;

    int _tempNumber = 0;
    IEnumerator _countUp = null;

    /// <summary>
    /// Methods which sets the position of an instance of a particle in the Scene.
    /// </summary>
    /// <param name="_pos">The position</param>
    /// <param name="_rot">The rotation</param>
    /// <param name="_part">The particle to instanciate</param>
    /// <param name="_emitNumber">The number of hits to spew.(20 by default)</param>
    public void InstanciateParticle(Vector2 _pos , Quaternion _rot , ParticleSystem _part, int _emitNumber = 20){
        // Moves the given system to z 0 and emits _emitNumber particles from it; no new system is
        // created.
        _part.transform.position = new Vector3(_pos.x,_pos.y,0);
        _part.particleSystem.Emit(_emitNumber);
    }

    public void ClearChildren(){
        CollisionParticle.Clear();
        EndParticles.Clear();
    }

    /// <summary>
    /// Pads the count to two digits, drawing the padding in the counter's own color at hex alpha 66
    /// (about 40 percent): 0 shows a faded 00, 7 shows a faded 0 then 7, and 12 or more show
    /// plainly.
    /// </summary>
    public void UpdateCounter(){
        string _color = Utils.ColorToHex(BounceCounter.color);
        string _number = Singleton<GameController>.Instance.Bounces.ToString();
        string _alpha = "66";
        if(_number == "0"){
            _number = "<color=#"+_color+_alpha+">00</color>";
        }
        else if (_number.Length == 1){
            _number = "<color=#"+_color+_alpha+">0</color>"+_number;
        }
        BounceCounter.text = _number;
    }

	public void UpdateLevelInfos(string _lvlID, string _lvlName){
		// Produces text such as LVL ID : 3.name from the two given parts.
		LevelInfos.text = "LVL ID : "+ _lvlID +"."+_lvlName;
	}

    /// <summary>
    /// Uses the same padding as UpdateCounter but takes the value as an argument. If the
    /// LevelController has a child named Ball, its counter gets the unpadded number.
    /// </summary>
    public void UpdateCounterFromEditor(int _bounces){
        string _color = Utils.ColorToHex(BounceCounter.color);
        string _number = _bounces.ToString();
        string _alpha = "66";
        if(_number == "0"){
            _number = "<color=#"+_color+_alpha+">00</color>";
        }
        else if (_number.Length == 1){
            _number = "<color=#"+_color+_alpha+">0</color>"+_number;
        }
        BounceCounter.text = _number;
        Transform _ball = Singleton<LevelController>.Instance.transform.Find("Ball");
        if(_ball != null){
            _ball.GetComponent<BallBehaviour>().BouncerCounter.text = _bounces.ToString();
        }
    }

    /// <summary>
    /// Zero resets the score and the shown number together and shows a faded 0000 at once. Any
    /// other value is added to the target, and the count-up restarts from _tempNumber, so a gain
    /// that arrives mid-animation continues from what is shown.
    /// </summary>
    public void UpdateScore(int _add){        

        string _color = Utils.ColorToHex(CurrentScore.color);
        string _alpha = "66";
        if (_add == 0){
            Singleton<GameController>.Instance.CurrentScore = 0;
            _tempNumber = 0;
            CurrentScore.text = "<color=#"+_color+_alpha+">0000</color>";
        }
        else{
            if(_countUp != null){
                StopCoroutine(_countUp);
            }
            Singleton<GameController>.Instance.CurrentScore += _add;
            _countUp = UpdateNumber();
            StartCoroutine(_countUp);
        }
    }

    IEnumerator UpdateNumber(){

        // The color is read once when the coroutine starts, so a color change during a count shows
        // only on the next run.
        string _color = Utils.ColorToHex(CurrentScore.color);
        string _alpha = "66";

        string _text = string.Empty;

        // Counts up by one per physics step, so a gain of 50 takes 50 fixed updates.
        while (_tempNumber < Singleton<GameController>.Instance.CurrentScore) {

            _tempNumber += 1;

            // Pads to four digits with faded zeros: 5 shows 000 then 5, 42 shows 00 then 42, and
            // four or more digits show plainly.
            if(_tempNumber.ToString().Length == 1){
                _text = "<color=#"+_color+_alpha+">000</color>" + _tempNumber.ToString();
            }else if(_tempNumber.ToString().Length == 2){
                _text = "<color=#"+_color+_alpha+">00</color>" + _tempNumber.ToString();
            }else if (_tempNumber.ToString().Length == 3){
                _text = "<color=#"+_color+_alpha+">0</color>" + _tempNumber.ToString();
            }else{
                _text = _tempNumber.ToString();
            }


            CurrentScore.text = _text;

            yield return new WaitForFixedUpdate();
        }
        yield return null;

    }

}
