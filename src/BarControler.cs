/*
 * Scrolls a parent of eight recycled bar rows downward and keeps refilling the top. Once scrolling
 * starts, Update moves the object down at parallexSpeedTransfom units per second. Each time it
 * drops another BAR_HEIGHT, one opponent is animated sideways and the bottom bar is moved above
 * the current top. That bar gets a new number and a random opponent layout, and the speed rises.
 * moveRowsParent starts the scroll and stopMovingParallex halts it.
 */
using UnityEngine;
using System.Collections;

public class BarControler : MonoBehaviour
{
    const float BAR_HEIGHT = 160f;
    int topIndex = -1;
    /// <summary>
    /// The y the parent must reach before the next crossing fires; it starts at -160 and moves down
    /// 160 each crossing.
    /// </summary>
    float yValue = -BAR_HEIGHT;
    private const float MAX_SPEED = 650f;
    public PlayerParent playerParent;
    public int barMoveDistance;
    private int barMoveCount = 0;
    public GameObject[] barsGO;
    GameObject movedBar;
    private int consectiveEnemyCount = 0;
    public Vector3 positionLeftBeforeMove;
    public Vector3 positionRightBeforeMove;
    public Vector3 positionLeft;
    public Vector3 positionRight;
    public GameObject tutorialTextObj;

    int barNoToMoveOpponent = 6;
	float opponentMoveSpeed = 0.6f;
    public float parallexSpeedTransfom = 0f;

	// Use this for initialization
	void Start ()
    {


    }

    bool movingBar = false;
    // Update is called once per frame
    void Update ()
    {
        if (gameObject.transform.position.y <= yValue)
        {
            yValue -= BAR_HEIGHT;
            // barNoToMoveOpponent starts at 6 and is raised before use, so the first crossing
            // animates the opponent on bar 7, then bar 0, bar 1 and so on, modulo 8.
            barNoToMoveOpponent++;
			moveOpponent();
            startMovingRows();
            // Speed grows by 4 per crossing while it is under 650, so from 0 it passes 648, then
            // reaches 652 and stays there.
            if (parallexSpeedTransfom < MAX_SPEED)
            {
                parallexSpeedTransfom += 4;
                Debug.Log("SPEED = " + parallexSpeedTransfom);
            }
        }

        if (movingBar)
        {
            transform.Translate(Vector3.down * Time.deltaTime * parallexSpeedTransfom);
        }
    }

    void moveOpponent()
    {
        GameObject barToMove = barsGO[barNoToMoveOpponent % 8];
        GameObject opponent = barToMove.transform.FindChild("OPPONENT").gameObject;
        if (opponent != null)
        {
            move(opponent);
        }
    }

    void move(GameObject opponent)
    {
		// An opponent right of world x 0 is left unflipped and springs to positionRight; one at or
		// left of 0 is flipped and springs to positionLeft.
		if (opponent.transform.position.x > 0)
		{
            opponent.GetComponent<tk2dSprite>().FlipX = false;
            iTween.MoveTo(opponent, iTween.Hash(
               "position", positionRight,
                "time", opponentMoveSpeed,
               "islocal", true,
               "easetype", iTween.EaseType.spring));
		}
        else
		{
            opponent.GetComponent<tk2dSprite>().FlipX = true;
            iTween.MoveTo(opponent, iTween.Hash("position", positionLeft,
               "time", opponentMoveSpeed,
               "islocal", true,
               "easetype", iTween.EaseType.spring));
		}
    }

    #region moveRows


    public void moveRowsParent()
    {
        tutorialTextObj.SetActive(false);
        startMovingRows();
    }

    void startMovingRows()
    {
        // The first call only starts scrolling; every later call also recycles a row.
        if (movingBar)
        {
            rePositionRow();

        }
        movingBar = true;

    }

    void rePositionRow()
    {
        movedBar = barsGO[barMoveCount];
        setTopIndex();
        // The moved bar takes the last bar's x and z and sits barMoveDistance above the current
        // top bar, so it becomes the new top.
        movedBar.transform.localPosition = new Vector3(barsGO[barsGO.Length - 1].transform.localPosition.x, barsGO[topIndex].transform.localPosition.y + barMoveDistance, barsGO[barsGO.Length - 1].transform.localPosition.z);
        setBarNumber(movedBar);

        barMoveCount++;
        if (barMoveCount > 7)
            barMoveCount = 0;
        StartCoroutine(setBarEnemy(movedBar.transform.FindChild("OPPONENT").gameObject, Constant.barNumber));
    }

    void speedProgression()
    {
    }

    /// <summary>
    /// Steps topIndex through 0 to 7 cyclically. From its initial -1 it goes to 7, so the first
    /// recycled bar, bar 0, is placed above bar 7, then bar 1 above bar 0.
    /// </summary>
    void setTopIndex()
    {

        if (topIndex == 0)
        {
            topIndex = 1;
        }
        else if (topIndex == 1)
        {
            topIndex = 2;
        }
        else if (topIndex == 2)
        {
            topIndex = 3;
        }
        else if (topIndex == 3)
        {
            topIndex = 4;
        }
        else if (topIndex == 4)
        {
            topIndex = 5;
        }
        else if (topIndex == 5)
        {
            topIndex = 6;
        }
        else if (topIndex == 6)
        {
            topIndex = 7;
        }
        else if (topIndex == 7)
        {
            topIndex = 0;
        }
        else
        {
            topIndex = 7;
        }

    }

    void setBarNumber(GameObject currentMovedBar)
    {
        currentMovedBar.transform.FindChild("barNumber").gameObject.GetComponent<TextMesh>().text = "" + Constant.barNumber;
        Constant.barNumber++;
    }

    int lastRotation = 0;
    IEnumerator setBarEnemy(GameObject obj, int barNumber)
    {
        // A zero draw is redrawn once, so 0 comes up with chance 1/9 before the repeat check. A
        // value equal to the last layout is redrawn from 1 or 2 up to twice. An empty row
        // therefore never follows another empty row, though a side can still repeat.
        int i = Random.Range(0, 3);
        if (i == 0)
        {
            i = Random.Range(0, 3);
        }
        if (i == lastRotation)
        {
            i = Random.Range(1, 3);
        }
        if (i == lastRotation)
        {
            i = Random.Range(1, 3);
        }

        if (i == 0)
        {
            //no
            obj.SetActive(false);
            removeAnimation(obj);

        }
        else if (i == 1)
        {
            //left
            obj.SetActive(true);
            obj.transform.localPosition = new Vector3(-350, 0, -1);
            removeAnimation(obj);

        }
        else if (i == 2)
        {
            //right
            obj.SetActive(true);
            obj.transform.localPosition = new Vector3(350, 0, -1);
            removeAnimation(obj);

        }
        lastRotation = i;

        yield return new WaitForSeconds(0);
    }

    void removeAnimation(GameObject opponentObj)
    {
        // Disabling this component runs its OnDisable, which stops its tweens and resets the
        // object's position when shouldResetOnDisable is set.
        opponentObj.GetComponent<AnimatedMoveToPosition>().enabled = false;
    }

    #endregion

    public void stopMovingParallex()
    {
        // With speed 0 and movingBar false the parent stops moving, so no further crossings fire.
        parallexSpeedTransfom = 0;
        movingBar = false;
    }
}
