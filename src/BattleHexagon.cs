/*
 * Hex cell view for the battle map: each marking call recolours the cell's Highlighter child or
 * toggles its attack-range icons, area-support object or box icon, and UnMark returns the cell to
 * rest by making the Highlighter transparent and hiding every attack icon. Failures while
 * recolouring or unmarking are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;
using Common;

public class BattleHexagon : Hexagon {

	/// <summary>
	/// Fully transparent white; through SetColor it hides the Highlighter sprite itself, while the
	/// Highlighter's child sprites get the same white with alpha forced to 1.
	/// </summary>
	private static Color colorStart = new Color(1.0f, 1.0f, 1.0f, 0f);

	/// <summary>
	/// Same value as colorHighlighted, so reachable and highlighted cells look alike.
	/// </summary>
	private static Color colorReachable = new Color (1.0f, 0.92f, 0.016f, 1.0f);

	private static Color colorPath = new Color (0f, 1f, 0f, 1f);

	private static Color colorHighlighted = new Color (1.0f, 0.92f, 0.016f, 1.0f);
    public GroundType GroundType;
    public bool IsSkyTaken;

    public List<SpriteRenderer> AttackIcon; //<攻击范围类型， 攻击图标>,对应技能的冲击类型,美工设置!

    public GameObject BoxIcon;
    
	// Use this for initialization
	public void Start () 
	{
		SetColor (colorStart);
	}

    private readonly Color normalColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    private readonly Color invisibleColor = new Color(1, 1, 1, 0);

    public override void MarkAsReachable () 
	{	
		SetColor (colorReachable);
	}

	public override void MarkAsPath ()
	{
		SetColor (colorPath);
	}

	public override void MarkAsHighlighted () 
	{	
		SetColor (colorHighlighted);
	}

    public override void MarkAsSkillCast()
    {
        this.SetColor(Color.red);
    }

    public override void MarkAsAreaSupport(bool visible)
    {
        GameObjectD.MySetActive(AreaSupport, visible);
    }

    public override void UnMark () 
	{	
        // Any failure here, such as a null AttackIcon list, is logged at info level instead of
        // propagating.
        try
        {
            SetColor (colorStart);
            foreach (var v in AttackIcon)
            {
                v.color = invisibleColor;
            }
        }
        catch (Exception e)
        {
            LogUtils.Info(e);
        }
	}

    /// <summary>
    /// attackType indexes AttackIcon directly; a type at or beyond the icon count shows nothing,
    /// e.g. with three icons type 3 is ignored.
    /// </summary>
    public override void MarkAsAttackable(int attackType)
    {
        if (AttackIcon.Count > attackType)
        {
            AttackIcon[attackType].color = normalColor;
        }
    }

    public GameObject AreaSupport;

    private void SetColor (Color color) 
	{
		try
		{
			if (gameObject == null)
			{
				return;
			}
			if (transform == null)
			{
				return;
			}
			// The Highlighter's own renderer takes the colour as given, alpha included, while each
			// child renderer gets the same RGB with alpha 1. A missing Highlighter child throws
			// here and is caught below.
			var seekingAnim = transform.Find("Highlighter");
            var spriteRenderer = seekingAnim.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                spriteRenderer.color = color;
            }
            foreach (Transform look in seekingAnim.transform)
            {
                var aColor = new Color(color.r, color.g, color.b, 1);
                spriteRenderer = look.GetComponent<SpriteRenderer>();
                if (spriteRenderer == null)
                {
                    continue;
                }
                look.GetComponent<SpriteRenderer>().color = aColor;
            }
        }
		catch (Exception e)
		{
			LogUtils.Info (e);
		}
	}

    public override Vector3 GetCellDimensions()
    {
        Vector3 cellDimensions = GetComponent<SpriteRenderer>().bounds.size;
        // Reports 98% of the sprite's bounds, e.g. a 1.0 x 1.16 sprite yields 0.98 x 1.1368.
        return cellDimensions * 0.98f;
    }

    public override void MarkBoxNum(int boxNum)
    {
        // The box icon is shown only for a positive count; zero or negative hides it.
        GameObjectD.MySetActive(BoxIcon, boxNum > 0);
    }

}
