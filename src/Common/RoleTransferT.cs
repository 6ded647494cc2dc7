/*
 * Loads role-transfer rows from role_transfer.csv into a table keyed by RoleID and follows the
 * chains those rows form. A row maps RoleID to the ToRole it transfers into, with a level and an
 * item requirement. Init has to run before any lookup, because until then the table is empty and
 * every lookup returns null.
 */
using System.Collections.Generic;

namespace Common
{
    [System.Serializable]
    public class RoleTransferTemplate
    {
        public int RoleID;
        public int ToRole;

        public int NeedLevel;

        /// <summary>
        /// NeedItem is parsed as a list whose elements are themselves int lists.
        /// </summary>
        [NextParse(typeof(List<int>), NextParseType.List)]
        public List<List<int>> NeedItem;
    }

    public class RoleTransferD
    {
        public static RoleTransferD Instance = new RoleTransferD();

        Dictionary<int, RoleTransferTemplate> myRoleConfigs =
            new Dictionary<int, RoleTransferTemplate>();
        
        public RoleTransferD ()
        {
			
        }

        public void Init ()
        {
            // Passing Instance.Init means a change to the file rebuilds this singleton's table.
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("role_transfer.csv",Instance.Init);
            
            var tempConfigs = JsonImportD.Instance.ReadCsvFileToJsonList<RoleTransferTemplate>("role_transfer.csv");
            myRoleConfigs.Clear();
            foreach (var tempProperty in tempConfigs) {
                // Rows that share a RoleID overwrite one another, so the last one read wins.
                myRoleConfigs [tempProperty.RoleID] = tempProperty;

            }
        }

        public RoleTransferTemplate GetRoleTransferTemplate (int id)
        {
            if (myRoleConfigs.ContainsKey (id)) {
                return myRoleConfigs [id];
            }

            return null;
        }

        /// <summary>
        /// Follows RoleID → ToRole links from id until a link has no row. Example: rows 1→2 and 2→3
        /// with no row for 3 give [2, 3]. An id with no row gives an empty list.
        /// </summary>
        public List<int> GetAllTransferRole(int id)
        {
            var ret = new List<int>();
            var tempId = id;
            while (true)
            {
                var template = GetRoleTransferTemplate(tempId);
                if (template == null)
                    break;
                ret.Add(template.ToRole);
                tempId = template.ToRole;
            }

            return ret;
        }
    }
}
