/*
 * Serializable set of sprite renderers, one per body part, covering the head, neck, upper and
 * lower body, upper and lower arms and legs, and both insteps, grouped so all parts can be
 * assigned together.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

[System.Serializable]
public class PlayerClothes
{
	public SpriteRenderer _HeadSprite;
	public SpriteRenderer _NeckSprite;
	public SpriteRenderer _BodyTop;
	public SpriteRenderer _ArmPlayerTopRight;
	public SpriteRenderer _ArmPlayerBotRight;
	public SpriteRenderer _ArmPlayerTopLeft;
	public SpriteRenderer _ArmPlayerBotLeft;
	public SpriteRenderer _BodyBot;
	public SpriteRenderer _LegsRightPlayerTop;
	public SpriteRenderer _LegsRightPlayerBot;
	public SpriteRenderer _InstepRight;
	public SpriteRenderer _LegsLeftPlayerTop;
	public SpriteRenderer _LegsLeftPlayerBot;
	public SpriteRenderer _InstepLeft;
}
