/// <summary>
/// The two camera views that PlayerCar_Script.setCameraView switches between.
/// </summary>
public enum eCameraAngles
{
    Normal, steeringview
}
