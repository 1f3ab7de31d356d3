// Stand-in for Unity Standard Assets image effects: GrayscaleEffect, a camera effect that the game only switches on.
public class GrayscaleEffect : ImageEffectBase
{
}
