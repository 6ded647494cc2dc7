/*
 * Ship visuals layered on the shared Unit logic: attacks fire a reusable bullet sprite from the
 * ship to its target, defending flashes a tint, selection pulses the scale, finishing greys the
 * sprite and Spine model, and HP changes switch smoke effects and rescale a child health bar. A
 * single bullet object is created in Initialize and reused by every attack, so Initialize must run
 * before MarkAsAttacking. Animations run as coroutines on this component and are stopped together
 * on deselection or destruction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    public class Ship : Unit {

		public GameObject AmmoLackIcon;
        public SpineboyTargetController Spineboy;
        public GameObject SmokeSmall;

        public GameObject SmokeBig;

        private static Color colorDefending = new Color(1.0f, 0.5f, 0.5f);

        private static Color colorFriendly = new Color(.75f, .75f, .75f, .5f);

        private static Color colorReachableEnemy = new Color(1.0f, 0f, 0f, .5f);

        private static Color clorSelected = new Color(0f, 1f, 0f, .5f);

        private static Color colorFinished = new Color(.75f, .75f, .75f, .5f);

        /// <summary>
        /// Single bullet instance; Jerk shows it during flight and afterwards hides it again at its
        /// resting position.
        /// </summary>
        private GameObject myBulletInstance;

        public override void Initialize()
        {
            base.Initialize();
            
            this.IsAttacking = false;
            transform.position += new Vector3(0,0,-1);    //置于棋盘上部,便于展示子弹动画
            // The bullet is created once, hidden, and parked two units along negative z from the
            // cell, the same spot Jerk resets it to.
            myBulletInstance = Instantiate(myBulletPrefab);
            GameObjectD.MySetActive(myBulletInstance, false);
            GameObjectD.MySetPosition(myBulletInstance.transform, Cell.transform.position+ new Vector3(0, 0, -2));
            UpdateHpEffect();
        }

        public override bool IsCellMovableTo(Cell cell)
        {
            return base.IsCellMovableTo(cell);
        }

        public override bool IsCellTraversable(Cell cell)
        {
            return base.IsCellTraversable(cell);
        }

        public override void OnUnitDeselected()
        {
            base.OnUnitDeselected();
            this.StopAllCoroutines();
            // StopAllCoroutines ends the Pulse started by MarkAsSelected mid-cycle, so the scale
            // is set to a fixed 0.9 instead of wherever the pulse left it.
            transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }

        protected override void OnDestroyed()
        {
            this.StopAllCoroutines();
            base.OnDestroyed();
        }

        public override void MarkAsAttacking(Unit other, EquipMent equipMent)
        {
            this.IsAttacking = true;
            // The bullet sprite is loaded from Resources by type icon, e.g. icon 3 loads
            // sprite/map/bullet_3.
            int showType = equipMent.Equip.TypeTemplate.Icon;
            //myBulletInstance.transform ==》 显示冲击效果图片
            myBulletInstance.GetComponent<SpriteRenderer>().sprite =
                Resources.Load<Sprite>("sprite/map/bullet_"+showType);
            // 0.05 is seconds of flight per unit of distance; IsAttacking stays true until Jerk
            // finishes.
            StartCoroutine(Jerk(other, 0.05f));
            if (Spineboy != null)
            {
                var diffPos = other.transform.position - transform.position;
                // Vector3.Angle gives an unsigned 0-180 angle from straight up; negating it for
                // targets on the right yields a signed angle with counter-clockwise positive like
                // the z rotation, e.g. directly right gives -90, directly left 90. Subtracting the
                // ship's own z rotation makes it hull-relative: a ship turned 90 aiming left gives
                // 0.
                float ang =Vector3.Angle(new Vector3(0,1), new Vector3(diffPos.x,diffPos.y));
                if (diffPos.x>0)
                {
                    ang = -ang;
                }
                var diff = ang - transform.eulerAngles.z;
                Spineboy.SetWeaponRotation(diff,equipMent.PosIndex);
            }
        }

        public override void MarkAsDefending(Unit other)
        {
            // One-second tint that starts at full colorDefending and fades to white.
            StartCoroutine(Glow(colorDefending, 1.0f));
        }

        public override void MarkAsDestroyed()
        {
        }

        public override void Defend(Unit other, EquipMent euiqMent, int damage)
        {
            base.Defend(other, euiqMent, damage);
            UpdateHpBar();
        }

        private IEnumerator Jerk(Unit other, float movementTime)
        {
            // the heading of the vector is defined as 'other - this'
            // important: the original equation contains 'start - end' since
            // the start is N/A in this concrete case we based it on our own position
            // the result is the equation below:
            Vector3 heading = other.transform.position - this.transform.position;
            Vector3 direction = heading / heading.magnitude;

            var beginPos = transform.position;
            var target = other.transform.position ;

            // determine the impact time (this is not done perfect, since we do not include the collider)
            float distance = Vector3.Distance(other.transform.position, this.transform.position);
            // Flight time scales with distance, e.g. 0.05 s per unit over 4 units gives 0.2 s.
            movementTime *= distance;  
            float startTime = Time.time;

            //set the bullet
            GameObjectD.MySetActive(myBulletInstance, true);
            Transform myTransform = myBulletInstance.transform;
            GameObjectD.MySetPosition(myTransform, Cell.transform.position + new Vector3(0, 0, -2));
            myTransform.up = direction.normalized;
            while (true)
            {
                // linear interpolation
                // this is actually not that accurate, but considering the fact that our unit starts again at its center
                // position it works anyway.
                float currentTime = Time.time;
                // Exits once elapsed time passes the flight time; on the way the lerp factor (now
                // - start) / time runs from 0 toward 1.
                if (startTime + movementTime < currentTime)
                {
                    break;
                }
                // Zero distance gives zero flight time; this guard avoids dividing by it, and the
                // loop exits on a later frame.
                if (movementTime != 0f)
                {
                    GameObjectD.MySetPosition(myTransform,
                        Vector3.Lerp(beginPos, target, (currentTime - startTime)/movementTime));
                }
                yield return 0;
            }
            IsAttacking = false;
            //hide the bullet
            GameObjectD.MySetPosition(myTransform, Cell.transform.position + new Vector3(0, 0, -2));
            GameObjectD.MySetActive(myBulletInstance, false);
        }

        private IEnumerator Glow(Color color, float cooloutTime)
        {
            // outsource renderer since we will call it every frame
            SpriteRenderer _renderer = GetComponent<SpriteRenderer>();

            // determine cooldown
            float startTime = Time.time;
            while (true)
            {
                float currentTime = Time.time;
                if (startTime + cooloutTime < currentTime)
                {
                    break;
                }
                // The lerp factor is the time remaining, so with cooloutTime 1 it falls from 1 to
                // 0 and the colour fades from the tint to white; Color.Lerp clamps the factor to
                // 0-1.
                _renderer.color = Color.Lerp(Color.white, color, (startTime + cooloutTime - currentTime));
                yield return 0;
            }
            // Ends on plain white so the sprite keeps no partial tint.
            _renderer.color = Color.white;
        }

        private IEnumerator Pulse(float breakTime, float delay, float scaleFactor)
        {
            // Scale at the start is the base that both phases lerp against.
            Vector3 baseScale = transform.localScale;

            while (true)
            {
                float time = Time.time;
                while (time + delay > Time.time)
                {
                    if (transform == null)
                    {
                        break;
                    }
                    // The factor is the time left in the phase, from delay down to 0. With delay
                    // 0.5 and scaleFactor 1.25 this phase grows from 1.125 to 1.25 times base, the
                    // next one shrinks from 1.125 back to base, then the loop pauses breakTime
                    // seconds.
                    transform.localScale = Vector3.Lerp(
                        baseScale * scaleFactor,
                        baseScale,
                        time + delay - Time.time);

                    yield return null;
                }

                float time1 = Time.time;

                while (time1 + delay > Time.time)
                {
                    if (transform == null)
                    {
                        break;
                    }
                    transform.localScale = Vector3.Lerp(
                        baseScale ,
                        baseScale * scaleFactor,
                        time1 + delay - Time.time);

                    yield return null;
                }
                // breakTime is in seconds and converted to whole milliseconds, e.g. 1.0 becomes
                // 1000.
                yield return new WaitForMilliseconds((int) (breakTime*1000f));
            }
        }

        public override void MarkAsFriendly()
        {
            SetHighlighterColor(colorFriendly);
        }

        public override void MarkAsReachableEnemy()
        {
            SetHighlighterColor(colorReachableEnemy);
        }

        public override void MarkAsSelected()
        {
            // Pulse runs until StopAllCoroutines is called, as in OnUnitDeselected or OnDestroyed.
            StartCoroutine(Pulse(1.0f,0.5f, 1.25f));
            SetHighlighterColor(clorSelected);
        }

        public override void MarkAsFinished()
        {
            // Grey sprite tint and Spine grey mode 1 mark the finished state; UnMark reverses both
            // with white and mode 0.
            SetColor(Color.gray);
            if (Spineboy != null)
            {
                Spineboy.SetGrey(1);
            }
            SetHighlighterColor(colorFinished);
        }

        public override void UnMark()
        {            
            SetHighlighterColor(Color.clear);
            if (Spineboy != null)
            {
                Spineboy.SetGrey(0);
            }
            SetColor(Color.white);
        }

        public override void UpdateAmmoIconState()
        {
            var icon = AmmoLackIcon;
            if (icon != null)
            {
                // The warning icon is visible only while AmmoCount is zero or below.
                GameObjectD.MySetActive(icon, AmmoCount <= 0);
            }
        }

        private void SetColor(Color color)
        {
            try
            {
                var renderer = GetComponent<SpriteRenderer>();
                if (renderer != null)
                {
                    renderer.color = color;
                }

            }
            catch (Exception e)
            {
                // Renderer errors are logged as errors, not rethrown.
                LogUtils.Error(e);
            }
        }

        private void SetHighlighterColor(Color color)
        {
        }

        private void UpdateHpBar()
        {
            UpdateHpEffect();
            if (GetComponentInChildren<Image>() != null)
            {
                // Float casts keep the ratio fractional; e.g. Hp 30 of MaxHp 120 scales the bar to
                // 0.25 wide and colours it three quarters red, one quarter green.
                GetComponentInChildren<Image>().transform.localScale = new Vector3((float)Hp / (float)MaxHp, 1, 1);
                GetComponentInChildren<Image>().color = Color.Lerp(Color.red, Color.green, (float)Hp / (float)MaxHp);
            }
        }

        private void UpdateHpEffect()
        {
            // Thresholds on the role's HP: above half shows no smoke, above a quarter up to half
            // shows small smoke, a quarter or less shows big smoke only. With MaxHp 100: 60 gives
            // none, 50 small, 25 big.
            if (Role.Hp > Role.MaxHp * 0.5)
            {
                SmokeBig.SetActive(false);
                SmokeSmall.SetActive(false);
            }
            else if(Role.Hp <= Role.MaxHp * 0.5 && Role.Hp > Role.MaxHp * 0.25)
            {
                SmokeBig.SetActive(false);
                SmokeSmall.SetActive(true);
            }
            else
            {
                SmokeBig.SetActive(true);
                SmokeSmall.SetActive(false);
            }
        }
    }
}
