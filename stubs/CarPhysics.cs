// Stand-in for the vehicle-physics components and the on-screen console: plain components that the game's scripts switch and call.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public enum Controller { mobile, axis }

	public bool online;
	public Controller controller;
}

public class Drivetrain : MonoBehaviour { }

public class CarDamage : MonoBehaviour
{
	public int powerIncreases;
	public void IncreasePower() { powerIncreases++; }
}

public class MobileCarController : MonoBehaviour
{
	public static bool Vthrottle, Vbrake, Vsteerleft, Vsteerright;
}

public static class DebugConsole
{
	public static void Log(string message) { Debug.Log(message); }
}
