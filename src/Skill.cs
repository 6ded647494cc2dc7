/// <summary>
/// Skill input settings: how a skill is triggered and which side it targets.
/// </summary>
public enum SkillOperateType
{
    None,
    SingleClick,
}

public enum SkillTarget
{
    None,
    EnemyUnit,
    MyUnit
}

public class Skill
{
    public SkillOperateType Operate;
    public SkillTarget Target;
}
