/*
 * Three tween enums; Direction and DisableCondition both use -1 for reverse and 1 for forward.
 */
namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }
	public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, IgnoreDisabledState = 2,}
	public enum DisableCondition { DoNotDisable = 0,DisableAfterForward = 1,DisableAfterReverse = -1,}
}
