/*
 * Shows an entity's sprite and can mirror it on X; a builder shows the icon of the entity it
 * builds, and any other entity shows its own data icon.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using UnityEngine;

public class HouseView : MonoBehaviour, IEntityView
{
	[SerializeField]
	private SpriteRenderer TargetImage;

	public void SetImage(Sprite _sprite)
	{
		if (TargetImage != null)
			TargetImage.sprite = _sprite;
	}
	public void SetFlip(bool _isFlipped)
	{
		if (TargetImage != null)
			TargetImage.transform.localScale = _isFlipped ? new Vector3(-1f, 1f, 1f) : Vector3.one;
	}

	public void Init(EntityBase _base, EntityData _data)
	{
		if (_base is EntityBuilder)
		{
            SetImage(((EntityBuilder)_base).Entity.icon);
        }
		else
		{
			SetImage(_data.icon);
		}
	}
}
