using UnityEngine;

/// <summary>
/// The bus dashboard: speed scale, engine rpm needle, steering wheel, headlights and warning lights.
/// </summary>
public class VehicleDetailControl : MonoBehaviour
{
    public class RpmSlot
    {
        public float maxDelataSpeed;
    }

    public float speedScale = 1f;
    public RpmSlot engineRmpSlot = new RpmSlot();
    public float vehicleSteeringWheelMoveSpeed;
    public HeadlightState headlightState;
    public WarningFlag warningFlag;

    public void Init(HeadlightState headlight, WarningFlag warning)
    {
        headlightState = headlight;
        warningFlag = warning;
    }
}
