/// <summary>
/// Shared enumerations for accounts, units, equipment, AI strategy, rewards, item flows, UI modes
/// and map data. Every value is set explicitly, and several enums are not a plain run from zero.
/// Some leave gaps, some start at 1 so that 0 has no name, and some use -1 as a None value.
/// Renumbering any of them changes the number that code and data use to refer to that member.
/// </summary>
public enum AccountType
{
	// Fields
	ANONYMOUS = 0,
	REGISTERED = 1,
	SINA_WEIBO = 2,
	QQ = 3,
	QQ_WEIBO = 4,
	ND91 = 5,
	WEIXIN = 6,
	/// <summary>
	/// Values jump from 6 to 11 here, so 7 to 10 have no name, and any loop or array indexed by
	/// value must allow for the gap.
	/// </summary>
	TYPE1 = 11,
	TYPE2 = 12,
	TYPE3 = 13,
	TYPE4 = 14,
	TYPE5 = 15,
	TYPE6 = 16,
	TYPE7 = 17,
	TYPE8 = 18,
	TYPE9 = 19,
	TYPE10 = 20
}

public enum Gender
{
	// Fields
	UNKNOW = 0,
	MALE = 1,
	FEMALE = 2
}

public enum SkillTarget
{
	// Fields
	EnemyUnit = 0,
	SelfUnit = 1,
	All = 2
}

public enum SkillOperateType
{
	// Fields
	SingleClick = 0,
	DrawLine = 1
}

/// <summary>
/// Names the four offset layouts of a hex grid: the q variants shift alternate columns, the r
/// variants shift alternate rows, and even or odd says which of them are shifted.
/// </summary>
public enum HexGridType
{
	// Fields
	even_q = 0,
	odd_q = 1,
	even_r = 2,
	odd_r = 3
}

public enum MySaveFileType
{
	// Fields
	MySaveCharacter = 0
}

/// <summary>
/// Only 1, 2, 5 and 6 are named, so default(GroundType) is 0, and casting 3 or 4 also gives an
/// unnamed value.
/// </summary>
public enum GroundType
{
	// Fields
	DeepWater = 1,
	ShallowWater = 2,
	Sand = 5,
	Land = 6
}

namespace ClientLogic
{
	public enum CanvasType
	{
		// Fields
		Overlay = 0,
		Camera = 1
	}

	public enum PlayMode
	{
		// Fields
		Manual = 0,
		HalfAuto = 1,
		Auto = 2,
		/// <summary>
		/// Count is the number of real modes (0 to 2), so it fits as a loop bound or array size but
		/// is not a mode itself.
		/// </summary>
		Count = 3,
		FullAuto = 4
	}

	public enum RoleType
	{
		// Fields
		None = 0
	}
}

namespace Common
{
	public enum TeamType
	{
		// Fields
		None = 0,
		All = 1,
		Main = 2,
		Escort = 3
	}

	public enum Language
	{
		// Fields
		Chinese = 0,
		English = 1
	}

	public enum RoleActiveType
	{
		// Fields
		Main = 0,
		Guard = 1
	}

	public enum MyRoleNation
	{
		// Fields
		ALL = 0,
		CHN = 1,
		SOV = 2,
		RUS = 3,
		USA = 4,
		ENG = 5,
		JPN = 6,
		FRA = 7,
		GER = 8,
		ITA = 9,
		OTH = 10,
		VIE = 11,
		KOR = 12,
		AUS = 13,
		AUT = 14,
		SKR = 15,
		MyRoleNation_None = ALL
	}

	public enum MyRoleRare
	{
		// Fields
		ALL = 0,
		WHITE = 1,
		GREEN = 2,
		BLUE = 3,
		PURPLE = 4,
		ORANGE = 5,
		RED = 6,
		MyRoleRare_None = ALL
	}

	public enum MixedType
	{
		// Fields
		NULL = 0,
		INT = 1,
		FLOAT = 2,
		BOOL = 3,
		STRING = 4
	}

	/// <summary>
	/// None is -1 so that 0 stays Weapon, which means an unset field holding 0 reads as Weapon
	/// rather than None.
	/// </summary>
	public enum MyEquipType
	{
		// Fields
		None = -1,
		Weapon = 0
	}

	/// <summary>
	/// Starts at 1, so default(MyEquipQuality) is 0, which has no name; the values 1 to 6 match the
	/// colour names of MyRoleRare.
	/// </summary>
	public enum MyEquipQuality
	{
		// Fields
		WHITE = 1,
		GREEN = 2,
		BLUE = 3,
		PURPLE = 4,
		ORANGE = 5,
		RED = 6
	}

	public enum EntityType
	{
		// Fields
		Role = 0,
		Weapon = 1,
		Item = 2
	}

	public enum MoveType
	{
		// Fields
		None = 0,
		Land = 1,
		Sand = 2,
		Water = 3,
		ShallowWater = 4,
		DeepWater = 5,
		Amphibious = 6
	}

	public enum PropType
	{
		// Fields
		MaxHp = 0,
		Attack = 1,
		Speed = 2
	}

	public enum PrintfColor
	{
		// Fields
		None = 0,
		Green = 1,
		Blue = 2,
		Red = 3,
		Yellow = 4
	}

	public enum EquipExtraClass
	{
		// Fields
		NONE = 0,
		AIRCTRL = 1,
		ANTIAIR = 2,
		ANTITROP = 3,
		CARRIER = 4,
		CANNON = 5,
		FISH = 6,
		MISSILE = 7,
		LASER = 8,
		FUELCOST = 9,
		RANGEAIR = 10,
		RANGEGUN = 11,
		RANGEFISH = 12,
		RANGEMISSILE = 13,
		RANGERAY = 14,
		DAMAGEAIR = 15,
		DAMAGEGUN = 16,
		DAMAGEFISH = 17,
		DAMAGEMISSILE = 18,
		DAMAGERAY = 19,
		NULL = NONE,
		ANTIAIRONLY = 20,
		NIGHTFIGHTER = 21,
		MAINLINE = 22
	}

	/// <summary>
	/// Unlike MyEquipQuality and MyRoleRare, White is 0 here and Purple is 3, so a quality or
	/// rarity cannot be cast straight to GameColor.
	/// </summary>
	public enum GameColor
	{
		// Fields
		None = -1,
		White = 0,
		Green = 1,
		Blue = 2,
		Purple = 3,
		Gold = 4,
		Red = 5,
		Gray = 6,
		Black = 7,
		GrayBlack = 8
	}

	public enum ActionPropType
	{
		// Fields
		None = 0,
		move_speed_rate = 1,
		attack_rate = 2
	}

	public enum GuideDirection
	{
		// Fields
		None = 0,
		UpLeft = 1,
		UpRight = 2,
		DownLeft = 3,
		DownRight = 4,
		Up = 5,
		Down = 6,
		Left = 7,
		Right = 8
	}

	public enum MyActionType
	{
		// Fields
		None = -1,
		Idle = 0,
		Move = 1
	}

	public enum EventType
	{
		// Fields
		EventHome = 0,
		EventSupport = 1,
		EventStory = 2,
		EventSmall = 3,
		EventMiddle = 4
	}

	/// <summary>
	/// Numbered from 1, so the default value 0 names no attack shape.
	/// </summary>
	public enum AttackType
	{
		// Fields
		Circle = 1,
		LinePoint = 2,
		LineDirection = 3,
		CircleAOE = 4,
		LinePointAOE = 5
	}

	public enum GuIColor
	{
		// Fields
		black = 0,
		blue = 1,
		green = 2,
		yellow = 3,
		purple = 4,
		darkblue = 5,
		silver = 6,
		white = 7,
		red = 8,
		lime = 9,
		grey = 10
	}

	public enum PropApplyType
	{
		// Fields
		Add = 0,
		Mul = 1
	}

	public enum PropKey
	{
		// Fields
		Nothing = 0,
		Dodge = 1,
		Shots = 2,
		HitRate = 3,
		ReduceHp = 4,
		Move = 5,
		AddAttack = 6,
		AddAttackRound = 7,
		Overawe = 8,
		FearLess = 9
	}

	public enum BonusType
	{
		// Fields
		Item = 0,
		EType = 1,
		Equip = 2,
		RType = 3,
		Role = 4,
		Money = Item
	}

	public enum BaggagePage
	{
		// Fields
		None = -1,
		NormalPage = 0,
		EquipPage = 1,
		RolePage = 2
	}

	public enum CombatUIType
	{
		// Fields
		CHAPTER = 0,
		INSTANCE = 1,
		TUTORIAL = 2,
		STEP = CHAPTER
	}

	public enum RoomType
	{
		// Fields
		Chapter = 0,
		Battle = 1,
		Ectype = 2,
		Tutorial = 3,
		Main = Chapter,
		MainCity = 4,
		PT = 5
	}

	public enum PropLingSelectType
	{
		// Fields
		None = 0,
		MianWeapon = 1,
		PartWeapon = 2
	}

	public enum NextParseType
	{
		// Fields
		Class = 0,
		List = 1,
		Dictionary = 2,
		Enum = 3
	}

	public enum PropRefreshType
	{
		// Fields
		ActionEntityProp = 0,
		EquipProp = 1,
		PassiveItemProp = 2
	}

	/// <summary>
	/// Numbered 1 to 13 with no 0, so an uninitialized field names no strategy.
	/// </summary>
	public enum AiStrategyType
	{
		// Fields
		Frank = 1,
		WarmBlood = 2,
		Ruthless = 3,
		Intrepid = 4,
		Cautious = 5,
		Fearless = 6,
		Understand = 7,
		Incisive = 8,
		Sophisticated = 9,
		Service = 10,
		Supply = 11,
		Timid = 12,
		Tarrison = 13
	}

	public enum ApplyTarget
	{
		// Fields
		Self = 0,
		Friend = 1,
		BothSide = 2,
		Enemy = 3
	}

	public enum PorpBlock
	{
		// Fields
		BasicProps = 0,
		AdditiveProps = 1,
		FixProps = 2,
		TalentProps = 3,
		MasterProps = 4
	}

	public enum ItemCostSource
	{
		// Fields
		TOTAL = 0,
		BUY = 1,
		MOVE = 2,
		SUPPLY = 3,
		REPAIR = 4,
		TRANSFER = 5,
		CHANGENAME = 6
	}

	public enum ItemGainSource
	{
		// Fields
		TOTAL = 0,
		STORY = 1,
		INSTANCE = 2,
		RECYCLE = 3,
		BUY = 4,
		TRANSFER = 5,
		ROUTE = 6,
		WENJUAN = 7,
		ACHIEVEMENT = 8
	}

	public enum SerializeType
	{
		// Fields
		None = 0,
		Player = 1,
		CharacterDbase = 2,
		PropertyEntity = 3,
		PropHandler = 4,
		PropertyEntityProps = 5
	}
}

namespace SuperTiled2Unity
{
	/// <summary>
	/// Ways the data of a Tiled map layer can be stored: as XML elements, as a Base64 string or as
	/// comma-separated values.
	/// </summary>
	public enum DataEncoding
	{
		// Fields
		Xml = 0,
		Base64 = 1,
		Csv = 2
	}

	/// <summary>
	/// Compression applied to Base64 layer data in Tiled maps; None means the decoded bytes are
	/// used as they are.
	/// </summary>
	public enum DataCompression
	{
		// Fields
		None = 0,
		Gzip = 1,
		Zlib = 2
	}
}
