// Stand-in for Unity's HideInInspector attribute: no effect here.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class HideInInspector : Attribute { }
