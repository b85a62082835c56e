// Stand-in for the Unity engine's ExecuteInEditMode: there is no editor.
using System;

namespace UnityEngine
{
	public class ExecuteInEditMode : Attribute
	{
	}
}
