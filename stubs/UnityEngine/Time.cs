// Stand-in for the Unity 4 engine: Time (a fixed step of 1/30 s per frame, scaled by timeScale).
namespace UnityEngine
{
	public static class Time
	{
		internal const float step = 1f / 30;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		// unscaled: frames run times the step
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }

		internal static void Advance()
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += step;
			frameCount++;
		}
	}
}
