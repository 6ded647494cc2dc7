/*
 * Each Play method only writes a debug line that names the effect and the objects involved;
 * nothing is loaded or created.
 */
using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// 战斗特效。特效只是画面，由渲染器绘制；无界面的运行环境没有渲染器，这里只在调试日志里记下播放了什么
    /// </summary>
    public class EffectManager : Singleton<EffectManager>
    {
        public void Init()
        {
            // 没有渲染器，无需预加载特效资源
            LogUtils.Debug("EffectManager: effects are not drawn in this build");
        }

        public void PlayBombEffect(string castEffect, Transform target)
        {
            // A null target throws here when its name is read.
            LogUtils.Debug(string.Format("bomb effect {0} at {1}", castEffect, target.name));
        }

        public void PlayDestoryEffect(Unit unit)
        {
            LogUtils.Debug(string.Format("destroy effect on {0}", unit.name));
        }

        public void PlayFireEffect(Equip equip, Transform from, Transform to)
        {
            // The fire line logs the type template's FireEffect, while the hit line logs the
            // type's Name.
            LogUtils.Debug(string.Format("fire effect of {0} from {1} to {2}", equip.TypeTemplate.FireEffect, from.name, to.name));
        }

        public void PlayHitEffect(Equip equip, Unit target)
        {
            LogUtils.Debug(string.Format("hit effect of {0} on {1}", equip.TypeTemplate.Name, target.name));
        }
    }
}
