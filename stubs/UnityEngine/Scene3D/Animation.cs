// Stand-in for Unity's animation types: Animator with its controller's clips, and the legacy types as types.
namespace UnityEngine.Experimental.Director
{
    /// <summary>
    /// Animation types that hold only clip lengths on a controller; nothing is played or evaluated.
    /// </summary>
    public class DirectorPlayer : Behaviour { }
}

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class Motion : Object { }
    public sealed class AnimationClip : Motion
    {
        public float length { get; set; }
    }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
    public sealed class Animator : Experimental.Director.DirectorPlayer
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }
    public class TrackedReference { }
    public sealed class AnimationState : TrackedReference { }
    public sealed class Animation : Behaviour { }
}
