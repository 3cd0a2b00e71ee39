/*
 * Fades a sprite, and an optional child sprite, from full opacity to invisible. Start hides both
 * by setting alpha to zero. SetonStart makes both opaque and sets issubColor. Update then lowers
 * alpha each frame until the main sprite's alpha reaches zero, disables the child and stops.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {
		public bool issubColor=true;
		SpriteRenderer _Sprite;
		public SpriteRenderer _ChildSprite;
		Color _Color;
		Color _Color2;
		// Use this for initialization
		public void Start () {
				_Sprite = GetComponent<SpriteRenderer> ();
				if (_ChildSprite != null) {
						_ChildSprite.enabled = false;
						_Color2 = _ChildSprite.color;
						_ChildSprite.color = new Color (_Color2.r, _Color2.g, _Color2.b, 0f);
				}
				_Color = _Sprite.color;
				_Sprite.color = new Color (_Color.r, _Color.g, _Color.b, 0f);
				issubColor = false;
		}
		/// <summary>
		/// This method fetches the SpriteRenderer again instead of relying on Start, so it works
		/// even if Start has not filled _Sprite yet.
		/// </summary>
		public void SetonStart()
		{
				_Sprite = GetComponent<SpriteRenderer> ();
				_Color = _Sprite.color;
				_Sprite.color = new Color (_Color.r, _Color.g, _Color.b, 1f);
				issubColor = true;
				if (_ChildSprite != null) {
						_Color2 = _ChildSprite.color;
						_ChildSprite.color = new Color (_Color2.r, _Color2.g, _Color2.b, 1f);
						_ChildSprite.enabled = true;
				}
		}
		// Update is called once per frame
		void Update () {
		if (issubColor) {
				if (_Sprite != null) {
						if (_Sprite.color.a > 0f) {
								_Color = _Sprite.color;
								// Alpha drops by 1.5 per second, so a sprite at alpha 1 fades out
								// in about 0.67 s (1 / 1.5). The child uses the same rate, so both
								// reach zero together.
								_Color.a -= Time.deltaTime*1.5f;
								_Sprite.color = _Color;
								if (_ChildSprite != null) {
										_Color2 = _ChildSprite.color;
										_Color2.a -= Time.deltaTime*1.5f;
										_ChildSprite.color = _Color2;
								}
								
						} else {
								// The last frame can push alpha slightly below zero. The child is
								// switched off here based only on the main sprite's alpha.
								if (_ChildSprite != null) {
										_ChildSprite.enabled = false;
								}
								issubColor=false;
						}
				} else {
						print (gameObject.name);
				}
		}
		}
}
