/*
 * Shared instance whose OnApplicationQuit handler calls SendLogToServer.
 */
using UnityEngine;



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
