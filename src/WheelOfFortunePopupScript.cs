/*
 * Runs the prize wheel popup, where the player drags to spin. A coroutine polls every half second
 * and decides whether the wheel can be played. It uses the stored last_wheel_time, a fourteen-hour
 * cycle and the spin-again flag, and when the wheel can't be played it greys it out and shows a
 * countdown. EasyTouch drag events turn the wheel directly. A fast enough release hands the spin
 * to the Rigidbody, and a coroutine shrinks that spin every frame until the wheel almost stops.
 * The final angle then picks one of twelve prizes. OnWheelStopAction grants the prize once, it is
 * saved with a new last_wheel_time, and OnClickResultIcon or OnSpinAgainClicked reset the flags
 * for the next round.
 */
using UnityEngine;
using System.Collections;

public class WheelOfFortunePopupScript : BasePopupScript
{
    public GameObject WheelObject;
    public GameObject WheelGlow;
    public GameObject ItemIcon;
    public UILabel DiamondsRequiredLabel;

    private Transform WheelObjectTransform;
    private GameObject marker;
    private GameObject timeLabel;
    /// <summary>
    /// Turns drag angle into rotation. Each drag event turns the wheel by drag angle × deltaTime ×
    /// 10 degrees, and the same product becomes the angular velocity on release.
    /// </summary>
    private float WheelSpeed = 10f;
    /// <summary>
    /// Factor applied to the spin every frame in StartWheelOfFortune. At 0.98, a release speed of
    /// 4.8 takes about 192 frames to drop to the 0.1 stop threshold.
    /// </summary>
    private float WheelDecreaseSpeed = 0.98f;
    /// <summary>
    /// Number of diamonds a spin-again costs. OnAwake writes the literal "2" into
    /// DiamondsRequiredLabel instead of reading this value, so the two must be changed together.
    /// </summary>
    private int DiamondsRequiredForWheel = 2;
    private double WheelRollingCycleTime = 50400; // = 14.0Hours*60Minutes*60Seconds
    /// <summary>
    /// Lets OnWheelStopAction grant one prize per spin. It is cleared once the prize is granted,
    /// and set again by OnAwake, by a paid spin-again, or by dismissing a retry result.
    /// </summary>
    private bool PerformWheelStopAction;
    /// <summary>
    /// True from release until the result is dismissed. While it is set, the polling coroutine
    /// leaves the wheel state alone and OnSpinAgainClicked returns at once.
    /// </summary>
    private bool IsWheelRotated;
    private bool IsEnable;
    /// <summary>
    /// Makes the wheel playable whatever the cooldown. A paid spin-again or a retry prize sets it,
    /// and dismissing a non-retry result clears it.
    /// </summary>
    private bool IsSpinAgain;

    /// <summary>
    /// The last prize, copied here by OnWheelStopAction so SaveAboutGetItem can read it.
    /// </summary>
    string itemIconName;
    int itemCount;

    /// <summary>
    /// 5_Marker and 10_TimeLabel are looked up by name, so renaming either child in the prefab
    /// causes a null reference. The polling coroutine runs its first pass when it starts, so the
    /// wheel gets its enabled or greyed look right away instead of after half a second.
    /// </summary>
    public override void OnAwake()
    {
        marker = transform.Find("5_Marker").gameObject;
        timeLabel = transform.Find("10_TimeLabel").gameObject;
        WheelObjectTransform = WheelObject.transform;

        StartCoroutine(UpdateWheelOfFortuneStateCoroutine());
        this.DiamondsRequiredLabel.text = "2";

        PerformWheelStopAction = true;
        IsWheelRotated = false;
    }

    /// <summary>
    /// Grants a prize and shows it. When the PerformWheelStopAction gate is closed, the call does
    /// nothing, so a prize is only added once until the gate is reopened. itemCount defaults to 1.
    /// </summary>
    public void OnWheelStopAction(string iconSpriteName, int itemCount = 1)
    {
        GameObject IconGlow = null;
        Debug.Log("OnWheelStopAction " + iconSpriteName + " " + itemCount + " PerformWheelStopAction  " + PerformWheelStopAction);
        if(PerformWheelStopAction)
        {
            print("works 2");
            GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot(GameAppManagerInstance.GameSoundManager.GetItem.clip);
            WheelGlow.SetActive(true);
            ItemIcon.SetActive(true);
            TweenScale iconTweenScale = ItemIcon.GetComponent<TweenScale>();
            UISprite iconSprite = ItemIcon.GetComponent<UISprite>();
            iconSprite.spriteName = iconSpriteName;

            IconGlow = WheelGlow.gameObject;
            this.itemIconName = iconSpriteName;
            this.itemCount = itemCount;
            // The reward is applied and saved straight away; the tween that follows is only for
            // display.
            this.SaveAboutGetItem();

            // Rewinds the one-second BounceIn scale and plays it again. This makes the icon pop in
            // every round, even though the same tween already finished in an earlier round.
            iconTweenScale.duration = 1f;
            iconTweenScale.method = UITweener.Method.BounceIn;
            iconTweenScale.ResetToBeginning();
            iconTweenScale.PlayForward();
            PerformWheelStopAction = false;
        }

        if(IconGlow != null)
        {
            print("works 3");
            IconGlow.transform.Rotate(0, 0, 10 * Time.deltaTime);
        }
    }

    /// <summary>
    /// Applies the stored prize according to its sprite name. Gold and diamonds add itemCount to
    /// the stats. Star adds one to WheelOfFortuneStarAmount, whatever the count. Retry changes only
    /// the flags. Any other name adds itemCount to the first inventory entry with a matching icon
    /// sprite, and adds nothing if no entry matches. Every path, including retry and paid spins,
    /// then resets the fourteen-hour countdown and saves the inventory.
    /// </summary>
    private void SaveAboutGetItem()
    {
        string iconSpriteName = this.itemIconName;
        int itemCount = this.itemCount;

        if(iconSpriteName == "icon_gold")
        {
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += itemCount;
        }
        else if(iconSpriteName == "icon_retry")
        {
            // Retry grants no goods. Setting IsSpinAgain makes the next poll enable the wheel
            // without checking the cooldown.
            IsWheelRotated = false;
            IsSpinAgain = true;
            IsEnable = false;
        }
        else if(iconSpriteName == "icon_diamonds")
        {
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += itemCount;
        }
        else if(iconSpriteName == "star")
        {
            this.ProcessStarItem();
        }
        else
        {
            for(int i = 0; i < GameAppManagerInstance.GamePlayerManager.PlayerInventoryList.Count; i++)
            {
                if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[i].ItemIcon.SpriteName == iconSpriteName)
                {
                    GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[i].ItemAmount += itemCount;
                    break;
                }
            }
        }

        // 마지막으로 룰렛을 돌린시간을 갱신한다
        GameAppManagerScript.Instance.GamePlayerManager.PlayerStats.last_wheel_time = TimeHelperScript.GetCurrentTime();
        GameAppManagerScript.Instance.GamePlayerManager.SaveAppStoragePlayerInventoryData();

        GameAppManagerInstance.UpdateGameStats();
    }

    private void ProcessStarItem()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.WheelOfFortuneStarAmount++;
    }

    /// <summary>
    /// Buys another spin, and does nothing while a spin is running. With enough diamonds, it hides
    /// the last result, unlocks the wheel's collider, clears any leftover spin and charges
    /// DiamondsRequiredForWheel. Without enough, it opens the need-diamond popup under PopupBase.
    /// </summary>
    public void OnSpinAgainClicked()
    {
        if (IsWheelRotated)
        {
            return;
        }
		
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		
        Debug.Log("DiamondsRequiredForWheel " + DiamondsRequiredForWheel);
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= DiamondsRequiredForWheel)
        {
            // Reopens the prize gate. IsSpinAgain lets the poller keep the wheel enabled even
            // though saving the previous prize restarted the cooldown.
            PerformWheelStopAction = true;
            WheelGlow.SetActive(false);
            ItemIcon.SetActive(false);
            IsWheelRotated = false;
            IsSpinAgain = true;
            transform.Find("6_SpinAgainButton").GetComponent<UIButton>().isEnabled = false;


            WheelObject.GetComponent<BoxCollider>().enabled = true;
            WheelObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= DiamondsRequiredForWheel;

            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds < 0)
            {
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds = 0;
            }

            GameAppManagerInstance.UpdateGameStats();
        }
        else
        {
            NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
        }
    }

    /// <summary>
    /// Returns true once current time minus last_wheel_time reaches 50400, which is fourteen hours
    /// in seconds. For a wheel last spun 50000 ago, it returns false.
    /// </summary>
    private bool IsEnableWheelOfFortune()
    {
        double current_time = TimeHelperScript.GetCurrentTime();
        double last_wheel_time = GameAppManagerScript.Instance.GamePlayerManager.PlayerStats.last_wheel_time;

        double time_difference = current_time - last_wheel_time;
        if (time_difference >= WheelRollingCycleTime)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Formats the remaining cooldown as hh:mm:ss. For example, a rest_time of 3725.4 gives sec
    /// (int)5.4 = 5, min 125 / 60 = 2 and hour 3725 / 3600 = 1, so the result is "01:02:05". The
    /// hour is taken modulo one day, which the fourteen-hour cycle never reaches.
    /// </summary>
    private string GetRestTime()
    {
        print("works 1");
        double current_time = TimeHelperScript.GetCurrentTime();
        double last_wheel_time = GameAppManagerScript.Instance.GamePlayerManager.PlayerStats.last_wheel_time;

        double rest_time = WheelRollingCycleTime - (current_time - last_wheel_time);
        
        int sec  = (int)(rest_time % 60);
        int min  = (int)(rest_time % 3600) / 60;
        int hour = (int)(rest_time % 86400) / 3600;

        return string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// Subscribes to drag events while the popup is active and sets the manager's drag-mode flag,
    /// which ExitPopup clears.
    /// </summary>
    void OnEnable()
    {
        RegisterEvents();
        GameAppManagerInstance.IsMachineInDragMode = true;
    }

    /// <summary>
    /// Unsubscribing here and again in OnDestroy does no harm, because removing a handler that
    /// isn't attached leaves a C# event unchanged.
    /// </summary>
    void OnDisable()
    {
        UnregisterEvents();
    }

    void OnDestroy()
    {
        UnregisterEvents();
    }

    void RegisterEvents()
    {
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_Drag += OnDragUpdate;
        EasyTouch.On_DragEnd += On_DragEnd;
    }

    void UnregisterEvents()
    {
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_Drag -= OnDragUpdate;
        EasyTouch.On_DragEnd -= On_DragEnd;
    }

    public override void ExitPopup()
    {
        GameAppManagerInstance.IsMachineInDragMode = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Drag start and drag update follow the same rule. Each event adds drag angle × deltaTime ×
    /// WheelSpeed degrees to the wheel's z rotation, so the wheel follows the finger. Only drags
    /// picked on the wheel object count, and this class locks the wheel by disabling its
    /// BoxCollider.
    /// </summary>
    private void On_DragStart(Gesture gesture)
    {
        if (gesture.pickObject == WheelObject)
        {
            Vector3 angle = WheelObject.transform.eulerAngles;
            angle.z += gesture.GetSwipeOrDragAngle() * Time.deltaTime * WheelSpeed;
            WheelObject.transform.eulerAngles = angle;
        }
    }

    private void OnDragUpdate(Gesture gesture)
    {
        if (gesture.pickObject == WheelObject)
        {
            Vector3 angle = WheelObject.transform.eulerAngles;
            angle.z += gesture.GetSwipeOrDragAngle() * Time.deltaTime * WheelSpeed;
            WheelObject.transform.eulerAngles = angle;
            Debug.Log(gesture.GetSwipeOrDragAngle() + " " + angle);
        }
    }

    /// <summary>
    /// On release, the last drag angle becomes a z angular velocity, for example 30 × 0.016 × 10 =
    /// 4.8. A release at or below 0.05 leaves the wheel where the drag put it. A real spin locks
    /// the wheel, the exit button and spin-again until the result icon is clicked, then starts the
    /// slowdown coroutine.
    /// </summary>
    private void On_DragEnd(Gesture gesture)
    {
        if (gesture.pickObject == WheelObject)
        {
            float ang_v = gesture.GetSwipeOrDragAngle() * WheelSpeed * Time.deltaTime;
            Debug.Log("Wheel ang_z " + ang_v);
            if (Mathf.Abs(ang_v) > 0.05f)
            {
                WheelObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, ang_v);
                IsWheelRotated = true;
                WheelObject.GetComponent<BoxCollider>().enabled = false;
                transform.Find("2_ExitButton").GetComponent<UIButton>().isEnabled = false;
                transform.Find("6_SpinAgainButton").GetComponent<UIButton>().isEnabled = false;
                StartCoroutine("StartWheelOfFortune");
            }
        }
    }

    /// <summary>
    /// Waits one frame, then multiplies the Rigidbody's spin by 0.98 each frame until |z| is at
    /// most 0.1. It then sets the spin to zero so the wheel rests, and reads the prize from the
    /// final angle.
    /// </summary>
    IEnumerator StartWheelOfFortune()
    {
        yield return null;
        Debug.Log("Rolling " + WheelObject.GetComponent<Rigidbody>().angularVelocity.x + " " + WheelObject.GetComponent<Rigidbody>().angularVelocity.y + " " + WheelObject.GetComponent<Rigidbody>().angularVelocity.z);

        while (Mathf.Abs(WheelObject.GetComponent<Rigidbody>().angularVelocity.z) > 0.1f)
        {
            Debug.Log("Rolling " + WheelObject.GetComponent<Rigidbody>().angularVelocity.x + " " + WheelObject.GetComponent<Rigidbody>().angularVelocity.y + " " + WheelObject.GetComponent<Rigidbody>().angularVelocity.z);
            WheelObject.GetComponent<Rigidbody>().angularVelocity *= WheelDecreaseSpeed;
            yield return null;
        }

        WheelObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        CheckResultOfRolling();
    }

    /// <summary>
    /// Maps the resting angle to one of twelve 30-degree sectors. The first sector is centred on 0
    /// and wraps from 345 to 15; it gives star with a count of 500, and this method also adds 500
    /// experience. For example, z = 200 falls in 195 to 225 and grants ten icon_grain.
    /// localEulerAngles.z lies in 0 to 360, so every angle reaches a branch.
    /// </summary>
    public void CheckResultOfRolling()
    {
        Debug.Log("WheelObjectTransform.transform.localEulerAngles.z: " + WheelObjectTransform.transform.localEulerAngles.z);
        if (WheelObjectTransform.transform.localEulerAngles.z >= 345 || (WheelObjectTransform.transform.localEulerAngles.z >= 0 && WheelObjectTransform.transform.localEulerAngles.z < 15))
        {
            OnWheelStopAction("star", 500);
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += 500;
            GameAppManagerInstance.UpdateGameStats();
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 15   && WheelObjectTransform.transform.localEulerAngles.z < 45)
        {
            OnWheelStopAction("icon_gold", 50);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 45   && WheelObjectTransform.transform.localEulerAngles.z < 75)
        {
            OnWheelStopAction("icon_upgradeitem_plank", 1);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 75   && WheelObjectTransform.transform.localEulerAngles.z < 105)
        {
            OnWheelStopAction("icon_cake", 1);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 105 && WheelObjectTransform.transform.localEulerAngles.z < 135)
        {
            OnWheelStopAction("icon_gold", 150);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 135 && WheelObjectTransform.transform.localEulerAngles.z < 165)
        {
            OnWheelStopAction("icon_upgradeitem_nail", 1);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 165 && WheelObjectTransform.transform.localEulerAngles.z < 195)
        {
            OnWheelStopAction("icon_retry", 1);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 195 && WheelObjectTransform.transform.localEulerAngles.z < 225)
        {
            OnWheelStopAction("icon_grain", 10);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 225 && WheelObjectTransform.transform.localEulerAngles.z < 255)
        {
            OnWheelStopAction("icon_upgradeitem_bolt", 1);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 255 && WheelObjectTransform.transform.localEulerAngles.z < 285)
        {
            OnWheelStopAction("icon_gold", 75);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 285 && WheelObjectTransform.transform.localEulerAngles.z < 315)
        {
            OnWheelStopAction("icon_shroom", 10);
        }
        else if (WheelObjectTransform.transform.localEulerAngles.z >= 315 && WheelObjectTransform.transform.localEulerAngles.z < 345)
        {
            OnWheelStopAction("icon_diamonds", 5);
        }
    }

    IEnumerator UpdateWheelOfFortuneStateCoroutine()
    {
        while (true)
        {
            // Skips a round while a spin is running. Otherwise, spin-again forces the wheel on,
            // the cooldown decides in every other case, and the result is applied.
            if (!IsWheelRotated)
            {
                if (!IsSpinAgain)
                {
                    if (IsEnableWheelOfFortune())
                    {
                        IsEnable = true;
                    }
                    else
                    {
                        IsEnable = false;
                    }
                }
                else
                {
                    IsEnable = true;
                }

                UpdateWheelOfFortuneState();
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// A disabled wheel loses its collider, is tinted grey (0.4) along with its marker, and shows
    /// the remaining time. An enabled wheel gets its collider back and a white tint, and the time
    /// label is hidden.
    /// </summary>
    private void UpdateWheelOfFortuneState()
    {
        if (!IsEnable)
        {
            WheelObject.GetComponent<BoxCollider>().enabled = false;
            WheelObject.GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f);
            marker.GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f);
            timeLabel.SetActive(true);
            timeLabel.GetComponent<UILabel>().text = GetRestTime();
        }
        else
        {
            WheelObject.GetComponent<BoxCollider>().enabled = true;
            WheelObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
            marker.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
            timeLabel.SetActive(false);
        }
    }

    /// <summary>
    /// Dismisses the result. A retry result keeps IsSpinAgain and reopens the prize gate. It also
    /// sets IsWheelRotated, which pauses the poller and blocks OnSpinAgainClicked. Any other result
    /// clears both flags, so the cooldown is in charge again. Both paths re-enable the exit and
    /// spin-again buttons.
    /// </summary>
    public void OnClickResultIcon()
    {
        if (ItemIcon.GetComponent<UISprite>().spriteName == "icon_retry")
        {
            IsSpinAgain = true;
            IsWheelRotated = true;
            PerformWheelStopAction = true;
        }
        else
        {
            IsSpinAgain = false;
            IsWheelRotated = false;
        }

        // Hides the result by child name here, while OnWheelStopAction shows it through the
        // WheelGlow and ItemIcon fields.
        transform.Find("4a_Glow").gameObject.SetActive(false);
        transform.Find("4b_ItemIcon").gameObject.SetActive(false);
        transform.Find("6_SpinAgainButton").GetComponent<UIButton>().isEnabled = true;
        transform.Find("2_ExitButton").GetComponent<UIButton>().isEnabled = true;
    }
}
