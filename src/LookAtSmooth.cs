using UnityEngine;

/// <summary>
/// Turns one transform smoothly toward another on each frame.
/// </summary>
public class LookAtSmooth : RMonoSingleton<LookAtSmooth>
{
    // Share of the remaining turn done per second.
    private const float Speed = 5f;
    private Transform _self;
    private Transform _target;

    public void SetTransform(Transform self, Transform target)
    {
        _self = self;
        _target = target;
    }

    void Update()
    {
        if (_self == null || _target == null) return;
        Vector3 dir = _target.position - _self.position;
        if (dir == Vector3.zero) return;
        _self.rotation = Quaternion.Slerp(_self.rotation, Quaternion.LookRotation(dir), Time.deltaTime * Speed);
    }
}
