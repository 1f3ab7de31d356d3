/// <summary>
/// Effect kinds, valued 0 to 3 in the order declared.
/// </summary>
public enum EffectType {
	ButtonTouchSmall,
	ButtonTouchLarge,
	TryWeapon,
	Upgrade
}
