/*
 * Holds the arguments for a new Role; the id arrives as text, and int.Parse throws on anything
 * that is not an integer.
 */
namespace ClientLogic
{
    /// <summary>
    /// 创建角色的参数：角色id、等级、经验
    /// </summary>
    public class RoleCreateInfo
    {
        public int RoleId;
        public int Level;
        public int Exp;

        public RoleCreateInfo(string roleId, int level, int exp)
        {
            RoleId = int.Parse(roleId);
            Level = level;
            Exp = exp;
        }
    }
}
