/*
 * Shows the player's money, oil, ammunition, iron and aluminum as text. Each enable redraws and
 * subscribes to the player's item update event, updates redraw again, and disabling unsubscribes.
 * Without a player nothing is drawn or subscribed.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class MyBaggage : BaseGui
    {
        public static readonly string GuiName = "MyBaggage";

        public Text myMoneyText;

        public Text myOilText;

        public Text myBombText;

        public Text myIronText;

        public Text myAluminumText;

        void Awake()
        {
        }

        void OnEnable()
        {
            RefreshBaggageInfo();
        }
        void OnDisable()
        {
            Player player = Global.MainMeManager.Player;
            if (null != player)
            {
                player.OnItemUpdated -= OnItemUpdated;
            }
        }

        private void OnItemUpdated()
        {
            RefreshBaggageInfo();
        }

        private void RefreshBaggageInfo()
        {
            Player player = Global.MainMeManager.Player;

            if (player == null)
            {
                return;
            }

            // Removing before adding keeps one subscription across repeated redraws.
            player.OnItemUpdated -= OnItemUpdated;
            player.OnItemUpdated += OnItemUpdated;

            // Each text is the player's own description string for that resource class ID,
            // inserted unchanged.
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.MONEY_CLASS_ID));

            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.OIL_CLASS_ID));

            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.BOMB_CLASS_ID));

            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.IRON_CLASS_ID));

            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.ALUMINUM_CLASS_ID));
        }
    }
}
