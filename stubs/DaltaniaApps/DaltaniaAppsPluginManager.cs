// Stand-in for the Daltania platform SDK: the scene component that the SDK's native side talks to (nothing to receive here).
using UnityEngine;

public class DaltaniaAppsPluginManager : MonoBehaviour
{
}
