/*
 * Plays a five-part intro built from NGUI tweens, then loads LoadingScene. Each part's Play method
 * starts tweens on children it finds by name. Each public OnFinishedScene method isn't called from
 * this class; it starts the matching MoveToNextScene coroutine. That coroutine waits, fades the
 * part out, switches the active part a second later and plays the next one. The last coroutine
 * loads LoadingScene instead, which is also where the skip handler goes.
 */
using UnityEngine;
using System.Collections;

public class CinematicSceneScript : MonoBehaviour
{
    /// <summary>
    /// Only one part is active at a time. Each part holds children with names such as 1_Background
    /// that the methods below look up, so renaming a child makes its lookup return null.
    /// </summary>
    public GameObject Scene_01;
    public GameObject Scene_02;
    public GameObject Scene_03;
    public GameObject Scene_04;
    public GameObject Scene_05;

    // Use this for initialization
    void Start ()
    {
        // Only Scene_01 is switched on here; the hand-off coroutines switch on the later parts.
        Scene_01.SetActive(true);
        StartCoroutine(PlayScene01());
    }

    /// <summary>
    /// Skip: hides all five parts and the button passed in, then loads the same LoadingScene as the
    /// normal ending.
    /// </summary>
    private void OnTapToSkipClicked(GameObject buttonObject)
    {
        Scene_01.SetActive(false);
        Scene_02.SetActive(false);
        Scene_03.SetActive(false);
        Scene_04.SetActive(false);
        Scene_05.SetActive(false);
        buttonObject.SetActive(false);

        Application.LoadLevel("LoadingScene");
    }

    // -----------------------------------------------------
    // Scene 01
    // -----------------------------------------------------

    public IEnumerator PlayScene01()
    {
        // Holds for one second before any tween plays.
        yield return new WaitForSeconds(1.0f);

        TweenColor backgroundTweenColor = Scene_01.transform.Find("1_Background").gameObject.GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_01.transform.Find("2_Item_01").gameObject.GetComponent<TweenColor>();
        TweenColor item02TweenColor = Scene_01.transform.Find("3_Item_02").gameObject.GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_01.transform.Find("4_Item_03").gameObject.GetComponent<TweenColor>();

        TweenPosition item02TweenPosition = Scene_01.transform.Find("3_Item_02").gameObject.GetComponent<TweenPosition>();
        TweenPosition item03TweenPosition = Scene_01.transform.Find("4_Item_03").gameObject.GetComponent<TweenPosition>();

        TweenScale item02TweenScale = Scene_01.transform.Find("3_Item_02").gameObject.GetComponent<TweenScale>();
        TweenScale item03TweenScale = Scene_01.transform.Find("4_Item_03").gameObject.GetComponent<TweenScale>();

        TweenAlpha item02TweenAlpha = Scene_01.transform.Find("3_Item_02").gameObject.GetComponent<TweenAlpha>();
        TweenAlpha item03TweenAlpha = Scene_01.transform.Find("4_Item_03").gameObject.GetComponent<TweenAlpha>();

        // In part 1, all four children change colour, and items 02 and 03 also move, scale and
        // fade in alpha at the same time.
        backgroundTweenColor.PlayForward();
        item01TweenColor.PlayForward();
        item02TweenColor.PlayForward();
        item03TweenColor.PlayForward();
        item02TweenPosition.PlayForward();
        item03TweenPosition.PlayForward();
        item02TweenScale.PlayForward();
        item03TweenScale.PlayForward();
        item02TweenAlpha.PlayForward();
        item03TweenAlpha.PlayForward();

        StopCoroutine("PlayScene01");
    }

    public void OnFinishedScene01Animation()
    {
        StartCoroutine("Scene01MoveToNextScene");
    }

    /// <summary>
    /// Waits two seconds, reverses only the background and 2_Item_01 colour tweens, waits one more
    /// second, then switches to part 2. Items 02 and 03 aren't reversed; they disappear along with
    /// Scene_01. Part 2 therefore starts three seconds after the finish callback.
    /// </summary>
    public IEnumerator Scene01MoveToNextScene()
    {
        yield return new WaitForSeconds(2.0f);

        TweenColor backgroundTweenColor = Scene_01.transform.Find("1_Background").gameObject.GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_01.transform.Find("2_Item_01").gameObject.GetComponent<TweenColor>();
        TweenColor item02TweenColor = Scene_01.transform.Find("3_Item_02").gameObject.GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_01.transform.Find("4_Item_03").gameObject.GetComponent<TweenColor>();

        backgroundTweenColor.PlayReverse();
        item01TweenColor.PlayReverse();

        yield return new WaitForSeconds(1.0f);

        Scene_01.SetActive(false);
        Scene_02.SetActive(true);

        PlayScene02();

        StopCoroutine("Scene01MoveToNextScene");
    }

    // -----------------------------------------------------
    // Scene 02
    // -----------------------------------------------------

    public void PlayScene02()
    {
        // Scene_02's children have no underscore before the number (2_Item01), unlike Scene_01's
        // 2_Item_01. On entry, three items pop in with a BounceIn scale and the background isn't
        // tweened.
        TweenScale item01TweenScale = Scene_02.transform.Find("2_Item01").gameObject.GetComponent<TweenScale>();
        TweenScale item02TweenScale = Scene_02.transform.Find("3_Item02").gameObject.GetComponent<TweenScale>();
        TweenScale item03TweenScale = Scene_02.transform.Find("4_Item03").gameObject.GetComponent<TweenScale>();

        item01TweenScale.method = UITweener.Method.BounceIn;
        item02TweenScale.method = UITweener.Method.BounceIn;
        item03TweenScale.method = UITweener.Method.BounceIn;

        item01TweenScale.PlayForward();
        item02TweenScale.PlayForward();
        item03TweenScale.PlayForward();
    }

    public void OnFinishedScene02Animation()
    {
        StartCoroutine("Scene02MoveToNextScene");
    }

    /// <summary>
    /// Fades part 2 out with PlayForward, while parts 1, 4 and 5 use PlayReverse. Which direction
    /// fades out depends on each TweenColor's from and to colours, which are set on the objects
    /// themselves.
    /// </summary>
    public IEnumerator Scene02MoveToNextScene()
    {
        yield return new WaitForSeconds(2.0f);

        TweenColor backgroundTweenColor = Scene_02.transform.Find("1_Background").gameObject.GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_02.transform.Find("2_Item01").gameObject.GetComponent<TweenColor>();
        TweenColor item02TweenColor = Scene_02.transform.Find("3_Item02").gameObject.GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_02.transform.Find("4_Item03").gameObject.GetComponent<TweenColor>();

        backgroundTweenColor.PlayForward();
        item01TweenColor.PlayForward();
        item02TweenColor.PlayForward();
        item03TweenColor.PlayForward();

        yield return new WaitForSeconds(1.0f);

        Scene_02.SetActive(false);
        Scene_03.SetActive(true);

        PlayScene03();

        StopCoroutine("Scene02MoveToNextScene");
    }

    // -----------------------------------------------------
    // Scene 03
    // -----------------------------------------------------

    public void PlayScene03()
    {
        // Part 3 starts with 5_Item04 hidden and only shows it during the hand-off. 4_Item03 also
        // slides in with an EaseIn position tween.
        TweenColor backgroundTweenColor = Scene_03.transform.Find("1_Background").GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_03.transform.Find("2_Item01").GetComponent<TweenColor>();
        TweenColor item02TweenColor = Scene_03.transform.Find("3_Item02").GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_03.transform.Find("4_Item03").GetComponent<TweenColor>();
        TweenColor item04TweenColor = Scene_03.transform.Find("5_Item04").GetComponent<TweenColor>();

        item04TweenColor.gameObject.SetActive(false);

        backgroundTweenColor.PlayForward();
        item01TweenColor.PlayForward();
        item02TweenColor.PlayForward();
        item03TweenColor.PlayForward();


        TweenPosition item03TweenPosition = Scene_03.transform.Find("4_Item03").gameObject.GetComponent<TweenPosition>();
        item03TweenPosition.method = UITweener.Method.EaseIn;
        item03TweenPosition.PlayForward();
    }

    public void OnFinishedScene03Animation()
    {
        StartCoroutine("Scene03MoveToNextScene");
    }

    /// <summary>
    /// After one second, the position tween of 4_Item03 is pointed at a new target. The local
    /// variable is named item04TweenPosition but belongs to 4_Item03. The tween now runs from
    /// wherever the item sits to (-2000, -192) over four seconds with EaseOut. ResetToBeginning
    /// makes the tween, which has already finished, start again from the new from value.
    /// </summary>
    public IEnumerator Scene03MoveToNextScene()
    {
        yield return new WaitForSeconds(1.0f);

        TweenPosition item04TweenPosition = Scene_03.transform.Find("4_Item03").gameObject.GetComponent<TweenPosition>();
        item04TweenPosition.method = UITweener.Method.EaseOut;
        item04TweenPosition.from = item04TweenPosition.gameObject.transform.localPosition;
        item04TweenPosition.to = new Vector3(-2000, -192, 0);
        item04TweenPosition.duration = 4f;
        item04TweenPosition.ResetToBeginning();

        // 5_Item04 appears just as 4_Item03 starts to leave.
        GameObject item04Object = Scene_03.transform.Find("5_Item04").gameObject;
        item04Object.SetActive(true);
        item04TweenPosition.PlayForward();

        // Two seconds into the four-second slide, the other items fade out while 5_Item04 fades
        // the opposite way. Part 4 takes over one second later, three seconds into the slide, so
        // the slide never finishes on screen.
        yield return new WaitForSeconds(2.0f);

        TweenColor backgroundTweenColor = Scene_03.transform.Find("1_Background").GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_03.transform.Find("2_Item01").GetComponent<TweenColor>();
        TweenColor item02TweenColor = Scene_03.transform.Find("3_Item02").GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_03.transform.Find("4_Item03").GetComponent<TweenColor>();
        TweenColor item04TweenColor = Scene_03.transform.Find("5_Item04").GetComponent<TweenColor>();

        backgroundTweenColor.PlayReverse();
        item01TweenColor.PlayReverse();
        item02TweenColor.PlayReverse();
        item03TweenColor.PlayReverse();
        item04TweenColor.PlayForward();

        yield return new WaitForSeconds(1.0f);

        Scene_03.SetActive(false);
        Scene_04.SetActive(true);

        PlayScene04();

        StopCoroutine("Scene03MoveToNextScene");
    }

    // -----------------------------------------------------
    // Scene 04
    // -----------------------------------------------------

    public void PlayScene04()
    {
        // Part 4 fades in only its background and one item.
        TweenColor backgroundTweenColor = Scene_04.transform.Find("1_Background").GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_04.transform.Find("2_Item01").GetComponent<TweenColor>();

        backgroundTweenColor.PlayForward();
        item01TweenColor.PlayForward();
    }

    public void OnFinishedScene04Animation()
    {
        StartCoroutine("Scene04MoveToNextScene");
    }

    /// <summary>
    /// Uses the same pattern as part 1: a two-second wait, a reversed fade and a switch one second
    /// later, this time to part 5.
    /// </summary>
    public IEnumerator Scene04MoveToNextScene()
    {
        yield return new WaitForSeconds(2.0f);

        TweenColor backgroundTweenColor = Scene_04.transform.Find("1_Background").GetComponent<TweenColor>();
        TweenColor item01TweenColor = Scene_04.transform.Find("2_Item01").GetComponent<TweenColor>();
        
        backgroundTweenColor.PlayReverse();
        item01TweenColor.PlayReverse();

        yield return new WaitForSeconds(1.0f);

        Scene_04.SetActive(false);
        Scene_05.SetActive(true);

        PlayScene05();

        StopCoroutine("Scene04MoveToNextScene");
    }

    // -----------------------------------------------------
    // Scene 05
    // -----------------------------------------------------

    public void PlayScene05()
    {
        // Of the nine colour tweens fetched, only the background, 2_Item01a and 3_Item02 play on
        // entry; the others play in the final hand-off.
        TweenColor backgroundTweenColor = Scene_05.transform.Find("1_Background").GetComponent<TweenColor>();
        TweenColor item01ATweenColor = Scene_05.transform.Find("2_Item01a").GetComponent<TweenColor>();
        TweenColor item01BTweenColor = Scene_05.transform.Find("2_Item01b").GetComponent<TweenColor>();
        TweenColor item02TweenColor = Scene_05.transform.Find("3_Item02").GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_05.transform.Find("4_Item03").GetComponent<TweenColor>();
        TweenColor item04TweenColor = Scene_05.transform.Find("5_Item04").GetComponent<TweenColor>();
        TweenColor item05TweenColor = Scene_05.transform.Find("6_Item05").GetComponent<TweenColor>();
        TweenColor item06ATweenColor = Scene_05.transform.Find("7_Item06a").GetComponent<TweenColor>();
        TweenColor item06BTweenColor = Scene_05.transform.Find("7_Item06b").GetComponent<TweenColor>();

        backgroundTweenColor.PlayForward();
        item01ATweenColor.PlayForward();
        item02TweenColor.PlayForward();
    }

    public void OnFinishedScene05Animation()
    {
        // 2_Item01b is switched on here, before its colour tween plays in the final hand-off.
        GameObject item01BObject = Scene_05.transform.Find("2_Item01b").gameObject;
        item01BObject.SetActive(true);

        StartCoroutine("Scene05MoveToNextScene");
    }

    /// <summary>
    /// The final step. After two seconds, it fades the entry set back with PlayReverse while
    /// 2_Item01b and items 03 to 06b play forward. One second later, it loads LoadingScene.
    /// </summary>
    public IEnumerator Scene05MoveToNextScene()
    {
        yield return new WaitForSeconds(2.0f);

        TweenColor backgroundTweenColor = Scene_05.transform.Find("1_Background").GetComponent<TweenColor>();
        TweenColor item01ATweenColor = Scene_05.transform.Find("2_Item01a").GetComponent<TweenColor>();
        TweenColor item01BTweenColor = Scene_05.transform.Find("2_Item01b").GetComponent<TweenColor>();

        TweenColor item02TweenColor = Scene_05.transform.Find("3_Item02").GetComponent<TweenColor>();
        TweenColor item03TweenColor = Scene_05.transform.Find("4_Item03").GetComponent<TweenColor>();
        TweenColor item04TweenColor = Scene_05.transform.Find("5_Item04").GetComponent<TweenColor>();
        TweenColor item05TweenColor = Scene_05.transform.Find("6_Item05").GetComponent<TweenColor>();
        TweenColor item06ATweenColor = Scene_05.transform.Find("7_Item06a").GetComponent<TweenColor>();
        TweenColor item06BTweenColor = Scene_05.transform.Find("7_Item06b").GetComponent<TweenColor>();

        backgroundTweenColor.PlayReverse();
        item01ATweenColor.PlayReverse();
        item02TweenColor.PlayReverse();

        item01BTweenColor.PlayForward();
        item03TweenColor.PlayForward();
        item04TweenColor.PlayForward();
        item05TweenColor.PlayForward();
        item06ATweenColor.PlayForward();
        item06BTweenColor.PlayForward();

        yield return new WaitForSeconds(1.0f);

        Application.LoadLevel("LoadingScene");
    }
}
