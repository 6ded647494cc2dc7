/*
 * Boots the game once and keeps it alive across scene loads. Awake brings up the logic managers,
 * then every data table, then the effect and audio managers, applies the saved frame-rate
 * preference and finally opens the login scene. After that, Update drives the shared coroutine
 * service each frame with the milliseconds elapsed since the previous frame.
 */
using UnityEngine;
using System;
using Common;
using ClientLogic;

public class ClientMain : MonoBehaviour
{


    public RectangularHexGridGenerator tmp;

    DateTime lastTime;

    void Awake()
    {
        // Keeps this object across scene loads, so the per-frame coroutine ticking in Update
        // continues after the login scene replaces the current one.
        GameObject.DontDestroyOnLoad(transform);
        //Logic
        Singleton<DataManager>.getInstance().Init();
        Singleton<CombatInfoManager>.getInstance().Init();

        //Data
        GameObjectD.Init();
        EnumStringD.Instance.Init();
        PropertyD.Instance.Init();
        RoleDataD.Instance.Init();
        MyGameSaveD.Instance.Init();
        RoomD.Instance.Init();
        EventD.Instance.Init();
        DialogD.Instance.Init();
        BonusD.Instance.Init();
        BattleStageD.Instance.Init();
        PropD.Instance.Init();
        RecycleD.Instance.Init();
        RoleTransferD.Instance.Init();
        RouteD.Instance.Init();
        GuideD.Instance.Init();
        InstructionsD.Instance.Init();
        ForbiddenD.Instance.Init();
        AchievementD.Instance.Init();
        CsvFileAutoUpdate.Instance.Init();
        BuffD.Instance.Init();

        //Manage
        Singleton<EffectManager>.getInstance().Init();
        Singleton<AudioManager>.getInstance().Init();

        lastTime = DateTime.Now;

        SetTargetFrameRate();

        // The scene switch comes last, so every table and manager above is already initialised
        // when the login scene starts.
        SceneService.Instance.ShowLoginScene();
    }

    /// <summary>
    /// A stored FrameLock of 1 selects 30 fps, and any other stored value selects 60. With no
    /// stored key, 60 is used and 0 is saved, so later launches take the stored-value branch.
    /// </summary>
    void SetTargetFrameRate()
    {
        if (PlayerPrefs.HasKey("FrameLock"))
        {
            if (PlayerPrefs.GetInt("FrameLock") == 1)
            {
                Application.targetFrameRate = 30;
            }
            else
            {
                Application.targetFrameRate = 60;
            }
        }
        else
        {
            Application.targetFrameRate = 60;
            PlayerPrefs.SetInt("FrameLock", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The elapsed time is truncated to whole milliseconds before it is passed to the coroutine
        // service.
        Singleton<CoroutineService>.getInstance().Update((int)(DateTime.Now - lastTime).TotalMilliseconds);
        lastTime = DateTime.Now;
    }


    public void GetRandom()
    {

    }
}
