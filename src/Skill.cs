public class Skill
{
    public SkillOperateType Operate;
    public SkillTarget Target;
}
