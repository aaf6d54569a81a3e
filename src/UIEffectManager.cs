using UnityEngine;

/// <summary>
/// Sits on the effect layer object.
/// </summary>
public class UIEffectManager : MonoBehaviour
{
    public static UIEffectManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public Vector3 TransPositionToEmptyLocalPosition(Transform trans)
    {
        // GoldAddAni2 passes its transStart even when it is unset
        if (trans == null)
            return Vector3.zero;
        return transform.InverseTransformPoint(trans.position);
    }
}
