/*
 * Queues the names of files that a FileSystemWatcher reports as written. Later, DoUpdate runs the
 * action stored under each queued name in RegisterUpdateActionInfo. Watcher events arrive on
 * another thread, so OnProcess and DoUpdate both lock AutoUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Random = System.Random;

namespace Common
{
	public class CsvFileAutoUpdate
	{
        Dictionary<string, System.Action> RegisterUpdateActionInfo = new Dictionary<string, System.Action>();       
        Dictionary<string, bool> AutoUpdate = new Dictionary<string, bool>();

		public CsvFileAutoUpdate()
		{
		}

		public void RegisterUpdateAction(string Name,System.Action f)
		{
			
		}
		
		public static CsvFileAutoUpdate Instance = new CsvFileAutoUpdate();

        public void Init()
        {
		}

		void WatcherStrat(string path,string filter)
		{
			var wather = new FileSystemWatcher()
			{
				Path = path,
				Filter = filter,

				EnableRaisingEvents = true,
				NotifyFilter = NotifyFilters.LastWrite,
				IncludeSubdirectories = false,
			};

			wather.Changed += OnProcess;
		}
		
		void OnProcess(object source, FileSystemEventArgs e)
		{
			lock (AutoUpdate)
			{
				// Keeps the text after the last backslash; with no backslash, LastIndexOf gives -1
				// and the whole name is kept.
				string name = (e.Name.Substring(e.Name.LastIndexOf("\\") + 1));
				
				// Several writes to one file before DoUpdate collapse into a single entry.
				if (AutoUpdate.ContainsKey(name))
				{
					return ;
				}
				AutoUpdate.Add(name, true);
			}
		}

		//do update
		public void DoUpdate()
		{
			lock (AutoUpdate)
			{
				foreach (var item in AutoUpdate)
				{
					if (RegisterUpdateActionInfo.ContainsKey(item.Key))
					{
						System.Action loadAct = RegisterUpdateActionInfo[item.Key];
						loadAct();
					}
				}
				
				// Cleared after the loop so each queued name runs its action once per DoUpdate.
				AutoUpdate.Clear();;
			}
		}
	}
}
