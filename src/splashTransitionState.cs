/// <summary>
/// The steps of the splash, in order.
/// </summary>
public enum splashTransitionState
{
	FadeIn,
	Wait,
	FadeOut
}
