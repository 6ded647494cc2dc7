/*
 * Plays the game's sound effects and keeps them gated on the client's DisplaySound setting, which
 * every play path checks first. Click and fleet-move sounds are each created once from a Resources
 * prefab and then restarted on later calls. Per-unit move sounds play through an AudioSource added
 * to the unit. Pooled one-shot sounds come from ResourceManager. Fade-outs run as coroutines on
 * CoroutineService, and their handles are kept so that a new play can cancel a pending fade. Init
 * must run before ExecuteAudioTrigger, because the list of initialised pool names stays null until
 * then.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using JetBrains.Annotations;
using UnityEngine;
using SG;

namespace ClientLogic
{
    public class AudioManager : Singleton<AudioManager>
    {

        /// <summary>
        /// Instance created from the button_audio prefab on the first click; it is reused after
        /// that.
        /// </summary>
        private GameObject myClickAudio;
        private AudioSource myClickAudioSource;

        /// <summary>
        /// Instance created from the move_fleet prefab on the first call to PlayFleetMoveAudio;
        /// only the fleet methods use it.
        /// </summary>
        private GameObject myFleetMoveAudio;
        private AudioSource myFleetMoveAudioSource;

        /// <summary>
        /// Handle of the running fleet-move fade, so that a new play or a new stop can cancel it
        /// before starting its own.
        /// </summary>
        private Coroutine audioFadeOutCor;

        /// <summary>
        /// Handles of the move-sound fades, one per unit AudioSource; StopMoveFadeOut removes an
        /// entry when it cancels that fade.
        /// </summary>
        private Dictionary<AudioSource, Coroutine> moveFadeOutCors = new Dictionary<AudioSource, Coroutine>();

        /// <summary>
        /// Audio names whose pool has already been set up, so that InitAudioPool runs only once per
        /// name.
        /// </summary>
        private List<string> hasInitAudioList = null;

        private string prefix = "Prefabs/Sound/";
        public void Init()
        {
            hasInitAudioList = new List<string>();
        }
        public void PlayClickAudio()
        {
            // Returning here when sound is off also skips creating the instance, so the prefab
            // loads only once sound is on.
            if (!CanPlaySound())
            {
                return;
            }
            if (myClickAudioSource != null)
            {
                // Stopping before Play makes a rapid second click restart the clip from the
                // beginning.
                myClickAudioSource.Stop();
                myClickAudioSource.Play();
            }
            else
            {
                var clip = Resources.Load<GameObject>(prefix + "button_audio");

                if (clip != null)
                {
                    myClickAudio = Object.Instantiate(clip);
                    myClickAudioSource = myClickAudio.GetComponent<AudioSource>();
                    myClickAudioSource.Play();
                }
            }

        }

        /// <summary>
        /// 播放开船声音
        /// </summary>
        public void PlayFleetMoveAudio()
        {
            if (!CanPlaySound())
            {
                return;
            }
            if (myFleetMoveAudioSource != null)
            {
                myFleetMoveAudioSource.Stop();
                if (audioFadeOutCor != null)
                {
                    Singleton<CoroutineService>.getInstance().Stop(audioFadeOutCor);
                }
                // Volume is reset because an earlier fade may have left it at or near zero.
                myFleetMoveAudioSource.volume = 1;
                myFleetMoveAudioSource.Play();
            }
            else
            {
                var clip = Resources.Load<GameObject>(prefix + "move_fleet");

                if (clip != null)
                {
                    myFleetMoveAudio = Object.Instantiate(clip);
                    myFleetMoveAudioSource = myFleetMoveAudio.GetComponent<AudioSource>();
                    myFleetMoveAudioSource.Play();
                }
            }
        }

        /// <summary>
        /// 停止开船声音
        /// </summary>
        public void StopFleetMoveAudio(bool immediately)
        {
            if (myFleetMoveAudioSource != null)
            {
                // The immediate branch stops playback only; the fade branch (re)starts a 1.5
                // second fade that ends in Stop.
                if (immediately)
                {
                    myFleetMoveAudioSource.Stop();
                }
                else
                {
                    if (audioFadeOutCor != null)
                    {
                        Singleton<CoroutineService>.getInstance().Stop(audioFadeOutCor);
                    }
                    audioFadeOutCor = Singleton<CoroutineService>.getInstance().Start(AudioFadeOut(myFleetMoveAudioSource, 1.5f));
                }
            }
        }

        /// <summary>
        /// AudioSource淡出
        /// </summary>
        /// <returns></returns>
        public IEnumerator AudioFadeOut([CanBeNull] AudioSource audioSource, float FadeTime)
        {
            // A destroyed Unity object compares equal to null, so the loop and the final Stop
            // re-check the source each frame.
            if (audioSource == null)
            {
                yield break;
            }
            float startVolume = audioSource.volume;
            while (audioSource != null && audioSource.volume > 0)
            {
                // Each frame removes startVolume * deltaTime / FadeTime, so the volume reaches
                // zero after about FadeTime seconds. For example, a start volume of 1, a FadeTime
                // of 1.5 and frames of 0.02 s remove about 0.0133 per frame, which takes about 75
                // frames.
                audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
                yield return null;
            }
            if (audioSource != null)
            {
                audioSource.Stop();
            }
        }

        /// <summary>
        /// 开炮声音
        /// </summary>
        public void PlayFireSound(Equip equip)
        {
            if (!CanPlaySound())
            {
                return;
            }
            var sound = equip.TypeTemplate.Sound;
            // Fire sounds share a pool of three objects per sound name.
            ExecuteAudioTrigger(sound, 3);
        }

        /// <summary>
        /// 死亡声音
        /// </summary>
        /// <param name="unit"></param>
        public void PlayDeadSound(Unit unit)
        {
            if (!CanPlaySound())
            {
                return;
            }
            var template = RoleDataD.Instance.GetRoleTypeTemplate(unit.Role.Rtype);
            var sound = template.DeadSound;
            ExecuteAudioTrigger(sound, 3);
        }

        /// <summary>
        /// 移动声音
        /// </summary>
        /// <param name="unit"></param>
        public void PlayMoveSound(Unit unit)
        {
            if (!CanPlaySound())
            {
                return;
            }
            var template = RoleDataD.Instance.GetRoleTypeTemplate(unit.Role.Rtype);
            var sound = template.MoveSound;
            AudioSource audioSource = unit.GetComponent<AudioSource>();
            // The clip is set only when the AudioSource is first added; later calls reuse that
            // clip.
            if (audioSource == null)
            {
                audioSource = unit.gameObject.AddComponent<AudioSource>();
                audioSource.clip = Resources.Load<AudioClip>("sound/" + sound);
            }
            // Cancels a fade left over from StopMoveSound so that it cannot pull the restored
            // volume back down.
            StopMoveFadeOut(audioSource);
            audioSource.volume = 1.0f;
            audioSource.Play();
        }

        /// <summary>
        /// 停止移动声音
        /// </summary>
        /// <param name="unit"></param>
        public void StopMoveSound(Unit unit)
        {
            // This path has no sound-setting check, so moving units can still be faded out after
            // sound is turned off.
            AudioSource audioSource = unit.GetComponent<AudioSource>();
            if (audioSource != null)
            {
                StopMoveFadeOut(audioSource);
                moveFadeOutCors[audioSource] = Singleton<CoroutineService>.getInstance().Start(AudioFadeOut(audioSource, 1.5f));
            }
        }

        /// <summary>
        /// 停止移动声音的淡出
        /// </summary>
        private void StopMoveFadeOut(AudioSource audioSource)
        {
            Coroutine moveCor;
            if (moveFadeOutCors.TryGetValue(audioSource, out moveCor))
            {
                Singleton<CoroutineService>.getInstance().Stop(moveCor);
                moveFadeOutCors.Remove(audioSource);
            }
        }
        /// <summary>
        /// 播放音频
        /// </summary>
        /// <param name="audioName">文件名</param>
        /// <param name="poolLength">池中的元素数量</param>
        public void ExecuteAudioTrigger(string audioName, int poolLength = 3)
        {
            if (!CanPlaySound())
            {
                return;
            }
            GameObject audio = null;
            // On the first use of a name, its pool is created with poolLength objects and DOUBLE
            // inflation before an object is taken from it.
            if (!hasInitAudioList.Contains(audioName))
            {
                hasInitAudioList.Add(audioName);
                ResourceManager.Instance.InitAudioPool(audioName, poolLength, PoolInflationType.DOUBLE);
                audio = ResourceManager.Instance.GetObjectFromPool(audioName);
            }
            else
            {
                audio = ResourceManager.Instance.GetObjectFromPool(audioName);
            }
            if (audio != null)
            {
                AudioPlay audioPlay = audio.GetComponent<AudioPlay>();
                if (!audioPlay.HasAddReturnEventListen)
                {
                    // The lambda captures this call's audio object, so when OnAudioPlayEnd fires
                    // it returns that same object to the pool.
                    audioPlay.OnAudioPlayEnd += () =>
                    {
                        ResourceManager.Instance.ReturnObjectToPool(audio);
                    };
                }
            }
        }
        private bool CanPlaySound()
        {
            return Singleton<DataManager>.getInstance().ClientSeting.DisplaySound;
        }
    }
}
