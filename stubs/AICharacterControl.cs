// Stand-in for the engine's sample character AI, which EnemyAI switches off when an enemy dies.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class AICharacterControl : MonoBehaviour { }
}
