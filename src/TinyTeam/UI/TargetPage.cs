/*
 * Level-start banner that shows up to four goal icons and then starts the level. Active builds a
 * fresh DOTween sequence: the frame grows from 0.7 to full scale while fading in, holds, then
 * shrinks and fades out, after which the page hides and LevelManager.ReadyStartGame is called.
 * Tapping the full-page trigger ends it early with the same result. Refresh fills the icons from
 * LevelManager.Instance.data.targetList. READY_START_GAME stores its body as levelInfo.
 */
using TinyTeam.UI;
using FruitGarden;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace TinyTeam.UI
{
    public class TargetPage : TTUIPage
    {

        Image[] targets;
        RectTransform frame;
        CanvasGroup frameGroup;
        GridLayoutGroup gridLayout;
        LevelInfo levelInfo;
        Sequence seq;
        GameObject trigger;

        private string[] m_MessageList = new string[]
        {
            "READY_START_GAME"
        };

        public TargetPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }

        public override void Awake(GameObject go)
        {
            Controller.Instance.RegisterViewCommand(this, m_MessageList);
            // There are exactly four slots, found by the names target1 to target4.
            targets = new Image[4];
            trigger = transform.Find("Trigger").gameObject;
            // The EventTrigger is added in code with a PointerClick entry, so any click on the
            // Trigger object calls OnTriggerClick.
            EventTrigger eventTrigger = trigger.AddComponent<EventTrigger>();
            EventTrigger.Entry PointerClick = new EventTrigger.Entry();
            PointerClick.eventID = EventTriggerType.PointerClick;
            PointerClick.callback.AddListener(OnTriggerClick);
            eventTrigger.triggers.Add(PointerClick);

            frame = transform.Find("frame") as RectTransform;
            frameGroup = frame.GetComponent<CanvasGroup>();

            Transform tfTargets = transform.Find("frame/targets");
            gridLayout = tfTargets.GetComponent<GridLayoutGroup>();

            for (int i = 0; i < targets.Length; i++)
            {
                targets[i] = tfTargets.Find("target" + (i + 1)).GetComponent<Image>();
            }
        }

        public override void OnMessage(IMessage message)
        {
            switch (message.Name)
            {
                case "READY_START_GAME":
                    levelInfo = (LevelInfo)message.Body;
                    break;
                default:
                    break;
            }
        }

        public override void Active()
        {
            frame.localScale = Vector3.one * 0.7f;
            frameGroup.alpha = 0;
            // A new sequence is built on every show. It lasts 0.3 + 1.8 + 0.5 = 2.6 seconds before
            // OnComplete runs.
            seq = DOTween.Sequence();
            seq.Append(frame.DOScale(1, 0.3f).SetEase(Ease.OutBack));
            // Join runs the fade at the same time as the scale step just appended.
            seq.Join(frameGroup.DOFade(1,0.3f));
            seq.AppendInterval(1.8f);
            seq.Append(frame.DOScale(0, 0.5f).SetEase(Ease.InBack));
            seq.Join(frameGroup.DOFade(0,0.5f));
            seq.OnComplete(() => {
                Hide();
                LevelManager.Instance.ReadyStartGame();
            });
            // The base activation runs after the sequence has been set up.
            base.Active();
        }

        public void OnTriggerClick(BaseEventData data)
        {
            // Killing stops OnComplete from firing, so a tap starts the game only once.
            seq.Kill();
            LevelManager.Instance.ReadyStartGame();
            Hide();
        }

        public override void Refresh()
        {
            base.Refresh();
            LevelData data = LevelManager.Instance.data;
            for (int i = 0; i < targets.Length; i++)
            {
                // All slots are hidden first, so icons from a level with more targets do not carry
                // over.
                targets[i].gameObject.SetActive(false);
            }
            if (data.targetList != null)
            {
                // targetList must hold at most four entries, the number of slots, or targets[i]
                // goes out of range.
                for (int i = 0; i < data.targetList.Count; i++)
                {
                    CollectData target = data.targetList[i];
                    targets[i].gameObject.SetActive(true);
                  
                    // Items with id 0 are looked up by id and color; all others by id alone.
                    if (target.itemData.id == 0)
                    {
                        targets[i].sprite = ItemFactory.Instance.GetItemSprite(target.itemData.id, target.itemData.color);
                    }
                    else
                    {
                        targets[i].sprite = ItemFactory.Instance.GetItemSprite(target.itemData.id);
                    }
                }
            }
        }
    }
}
