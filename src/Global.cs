/// <summary>
/// 全局变量命名
/// </summary>
public class Global
{
    public static MeManager MainMeManager { get { return MeManager1; } }
    public static MeManager MeManager1 = new MeManager();//自己的信息
}
