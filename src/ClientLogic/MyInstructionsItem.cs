/*
 * Shows one first-level group row of the instructions list. It stores the group index and the
 * owning MyInstructions. It highlights itself when that index equals the owner's current first
 * head, and passes a click back to the owner's SetFirstHeadIndex.
 */
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace ClientLogic
{
    public class MyInstructionsItem : BaseGui
    {
        public Image mySelectIcon;
        public Text myNameText;
        public Button myBackGround;

        private int myIndex;
        private MyInstructions myParent;
        void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
        }

        public void SetInstructions(int _index, MyInstructions myInstructions)
        {
            myParent = myInstructions;
            myIndex = _index;
            RefreshAttrib();
        }
        
        private void RefreshAttrib()
        {
            // An index of -1 marks a row outside the group range; it only hides the highlight and
            // leaves the name text as it was.
            if (myIndex == -1)
            {
                GameObjectD.MySetActive(mySelectIcon.gameObject, false);
                return;
            }
            else
            {
                GameObjectD.MySetActive(mySelectIcon.gameObject, myParent.GetMyFirstHead() == myIndex);
                SetTextContent(myNameText, InstructionsD.Instance.GetFirstHeadName(myIndex));
            }
        }

        private void SetTextContent(Text target, string content)
        {
            if(target != null)
            {
                target.text = content;
            }
        }

        private void OnClickBtn()
        {
            // Uses the stored index as is, so the owner resets to the first entry of that group
            // and refreshes all rows.
            myParent.SetFirstHeadIndex(myIndex);
        }
    }

}
