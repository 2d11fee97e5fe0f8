// Stand-in for BepInEx's plug-in types.
using System;
using UnityEngine;

namespace BepInEx;

public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }
public class BaseUnityPlugin : MonoBehaviour { }
