/// <summary>
/// Cannon skill, triggered by a single click on an enemy unit.
/// </summary>
public class SkillCannon : Skill
{
	public SkillCannon()
	{
		Operate = SkillOperateType.SingleClick;
		Target = SkillTarget.EnemyUnit;
	}
}
