/*
 * Keeps a ship's overhead display in step with one unit. Init fills the name and type text once,
 * stores the unit and subscribes to its health, ammo and buff-change events, so later updates
 * arrive by callback rather than by polling. Update polls only the client display settings, and
 * changes visibility only while their changed flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// 飞船的大字体
    /// </summary>
    public class HudTemplate : MonoBehaviour
    {
        /// <summary>
        /// 用户名字
        /// </summary>
        public Text Name;

        /// <summary>
        /// 类型名
        /// </summary>
        public Text TypeName;

        /// <summary>
        /// 血条
        /// </summary>
        public Image HealthBar;

        /// <summary>
        /// 子弹条
        /// </summary>
        public Image BulletBar;

        /// <summary>
        /// BUFF Icon
        /// </summary>
        public GameObject BuffParent;

        /// <summary>
        /// Set by Init and read by every update callback, so Init must run before any of those
        /// events fire.
        /// </summary>
        private Unit followUnit;
        
		/// <summary>
		/// 初始化时或者发生一些事件时候 更新状态 再这里执行一次，不然写起来太长，标签太多，较难维护
		/// </summary>
		public void Init(Unit followUnit)
        {
            if (Name != null)
            {
                Name.text = followUnit.Role.Name;
            }

            if(TypeName != null)
            {
                TypeName.text = followUnit.Role.TypeName;
            }
            //注册下血量子弹变化的回调事件
            this.followUnit = followUnit;
            // The handlers stay subscribed to the unit's events until this display is destroyed.
            followUnit.HpPointChange += UpdateHealthBar;
            followUnit.AmmoNumChange += UpdateBulletBar;
            followUnit.Role.BuffContainer.BuffChange += UpdateBuffIcon;

            UpdateBulletBar();
            UpdateHealthBar();
        }

        private void UpdateHealthBar()
        {
            int hp = followUnit.Hp;
            int maxHp = followUnit.MaxHp;

            if (HealthBar != null)
            {
                // The bar is scaled on x by the health ratio, and the colour uses the same ratio.
                // For example, 30 of 120 hp gives a scale of 0.25 and a colour a quarter of the
                // way from red to green.
                HealthBar.transform.localScale = new Vector3((float)hp / (float)maxHp, 1, 1);
                HealthBar.color = Color.Lerp(Color.red, Color.green, (float)hp / (float)maxHp);
            }
        }

        private void UpdateBulletBar()
        {
            int bulletNum = followUnit.Role.RemainderAmmo;
            int maxBullet = followUnit.Role.Ammo;
            if(BulletBar != null)
            {
                BulletBar.transform.localScale = new Vector3((float)bulletNum / (float)maxBullet, 1, 1);
            }
        }

        private void UpdateBuffIcon()
        {
            if (!BuffParent)
            {
                return;
            }
            // Every descendant is hidden first. Then only the direct children named by a current
            // buff's icon name are shown, and names with no matching child are skipped.
            SetActiveAllChildren(BuffParent.transform, false);

            foreach(Buff buff in followUnit.Role.BuffContainer.Container)
            {
                string childName = buff.GetIconName();
                Transform childTransform = BuffParent.transform.Find(childName);

                if (childTransform)
                {
                    childTransform.gameObject.SetActive(true);
                }
            }

        }

        private void Update()
        {
            // The display settings are applied only on frames where HudShowSetChanged is set. A
            // value of 1 shows an element and any other value hides it.
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSeting;
            if (!setting.HudShowSetChanged)
            {
                return;
            }
            TypeName.gameObject.SetActive(setting.showShipType == 1);
            Name.gameObject.SetActive(setting.showShipName == 1);
            HealthBar.gameObject.SetActive(setting.showShipHp == 1);
            BulletBar.gameObject.SetActive(setting.showShipHp == 1);
        }

        private void OnDestroy()
        {
            // The unit may be destroyed first, with the scene, while its role lives on, so the
            // reference itself is checked.
            if (!ReferenceEquals(followUnit, null))
            {
                followUnit.HpPointChange -= UpdateHealthBar;
                followUnit.AmmoNumChange -= UpdateBulletBar;
                followUnit.Role.BuffContainer.BuffChange -= UpdateBuffIcon;
            }
        }

        /// <summary>
        /// Recurses depth-first, so nested icon objects are switched along with their parents.
        /// </summary>
        void SetActiveAllChildren(Transform transform,bool value)
        {
            foreach(Transform t in transform)
            {
                t.gameObject.SetActive(value);
                SetActiveAllChildren(t, value);
            }
        }
    }
}
