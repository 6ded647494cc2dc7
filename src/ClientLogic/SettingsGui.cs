/*
 * Binds the settings panel's toggles to the shared ClientSetting held by DataManager. Init copies
 * each stored value into its toggle and attaches a listener that writes later changes back to
 * ClientSetting. The frame-lock toggle is the exception: it is kept in PlayerPrefs and applied
 * directly to Application.targetFrameRate. The three play-mode toggles share one handler, which
 * derives the mode from whichever toggle is on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class SettingsGui : BaseGui
    {
        public static readonly string GuiName = "Settings";

        public Button CloseBtn;
        public Toggle ManualToggle;
        public Toggle HalfAutoToggle;
        public Toggle AutoToggle;
        public Toggle AttackCheckToggle;

        public Toggle MoveToggle;
        public Toggle ModelToggle;

        public Toggle ShowNameToggle;
        public Toggle ShowHpToggle;
        public Toggle ShowTypeToggle;


        public Toggle DisPlaySound;
        public Toggle DisPlayMusic;

		public Toggle FrameLock;

        public override void Init()
        {
            base.Init();

            CloseBtn.onClick.AddListener(OnClickReturn);

            ClientSetting mySetting = Singleton<DataManager>.getInstance().ClientSeting;

            // Only the toggle whose mode matches the stored PlayMode starts on.
            ManualToggle.isOn = mySetting.PlayMode == PlayMode.Manual;
            HalfAutoToggle.isOn = mySetting.PlayMode == PlayMode.HalfAuto;
            AutoToggle.isOn = mySetting.PlayMode == PlayMode.Auto;

            // The mode listeners are attached after isOn is set, so the initial assignment does
            // not call OnPlayModeChange.
            ManualToggle.onValueChanged.AddListener(OnPlayModeChange);
            HalfAutoToggle.onValueChanged.AddListener(OnPlayModeChange);
            AutoToggle.onValueChanged.AddListener(OnPlayModeChange);

            MoveToggle.isOn = mySetting.IsDoubleConfirm();
            ModelToggle.isOn = mySetting.UseModel();

            MoveToggle.onValueChanged.AddListener(OnMoveToggleChange);
            ModelToggle.onValueChanged.AddListener(OnModelToggleChange);

            // The stored flags are ints where 1 means on; any other value shows the toggle off.
            AttackCheckToggle.isOn = mySetting.attackCheck==1;
            AttackCheckToggle.onValueChanged.AddListener(OnAttackCheckChange);

            ShowHpToggle.isOn = mySetting.showShipHp==1;
            // These lambdas capture the mySetting instance read at Init time and forward each new
            // value to it.
            ShowHpToggle.onValueChanged.AddListener(delegate (bool value) { mySetting.ChangeShowShipHp(value); });
            ShowNameToggle.isOn = mySetting.showShipName==1;
            ShowNameToggle.onValueChanged.AddListener(delegate (bool value) { mySetting.ChangeShowShipName(value); });
            ShowTypeToggle.isOn = mySetting.showShipType==1;
            ShowTypeToggle.onValueChanged.AddListener(delegate (bool value) { mySetting.ChangeShowTypeName(value); });




            DisPlaySound.isOn = mySetting.DisplaySound;
            DisPlaySound.onValueChanged.AddListener(delegate(bool value) { mySetting.DisplaySound = value; });
            DisPlayMusic.isOn = mySetting.DisplayMusic;
            DisPlayMusic.onValueChanged.AddListener(delegate (bool value) { mySetting.DisplayMusic = value; });

			// The listener is attached before isOn is set below, so if the assignment changes the
			// toggle it calls OnFrameLockChanged, which rewrites the same PlayerPrefs value and
			// frame rate.
			FrameLock.onValueChanged.AddListener (OnFrameLockChanged);
			// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts unlocked
			// at 60 fps.
			if (PlayerPrefs.GetInt ("FrameLock") == 1) {
				Application.targetFrameRate = 30;
				FrameLock.isOn = true;
			} else {
				Application.targetFrameRate = 60;
				FrameLock.isOn = false;
			}

        }

		/// <summary>
		/// Locking caps the game at 30 fps and unlocking sets 60 fps. The choice is saved as 1 or 0
		/// under "FrameLock" so that Init restores it next time.
		/// </summary>
		private void OnFrameLockChanged(bool frameLock)
		{
			if (frameLock) {
				Application.targetFrameRate = 30;
				PlayerPrefs.SetInt ("FrameLock", 1);
			} else {
				Application.targetFrameRate = 60;
				PlayerPrefs.SetInt ("FrameLock", 0);
			}
		}

        /// <summary>
        /// Only shows or hides the model toggle's object; the stored setting is left as it is.
        /// </summary>
        public void ShowModelSet(bool show)
        {
            ModelToggle.gameObject.SetActive(show);
        }

        void OnMoveToggleChange(bool toggleValue)
        {
            Singleton<DataManager>.getInstance().ClientSeting.ChangeMoveModel(toggleValue);
        }

        void OnModelToggleChange(bool toggleValue)
        {
            Singleton<DataManager>.getInstance().ClientSeting.ChangeUseModel(toggleValue);
        }

        /// <summary>
        /// The bool argument is ignored, and the mode is read from the toggle states. If several
        /// toggles are on at once, the later check wins: Auto over HalfAuto over Manual. If none is
        /// on, PlayMode keeps its previous value.
        /// </summary>
        private void OnPlayModeChange(bool value)
        {
            ClientSetting mySetting = Singleton<DataManager>.getInstance().ClientSeting;

            if (ManualToggle.isOn) mySetting.PlayMode = PlayMode.Manual;
            if (HalfAutoToggle.isOn) mySetting.PlayMode = PlayMode.HalfAuto;
            if (AutoToggle.isOn) mySetting.PlayMode = PlayMode.Auto;
        }

        private void OnAttackCheckChange(bool value)
        {
            Singleton<DataManager>.getInstance().ClientSeting.ChangeAttackCheck(value);
        }

        void OnClickReturn()
        {
            Close();
        }
    }
}
