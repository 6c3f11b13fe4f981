// Stand-in for Standard Assets' first-person controller.
namespace UnityStandardAssets.Characters.FirstPerson;

public class FirstPersonController : UnityEngine.MonoBehaviour { }
