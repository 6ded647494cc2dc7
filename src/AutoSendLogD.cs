/*
 * Shared instance whose OnApplicationQuit handler calls SendLogToServer.
 */
using UnityEngine;
using MiniJSON;



public class AutoSendLogD {
    public static AutoSendLogD Instance = new AutoSendLogD();


	public void SendLogToServer()
	{
    }

    void OnApplicationQuit()
    {
        this.SendLogToServer();
    }
}
