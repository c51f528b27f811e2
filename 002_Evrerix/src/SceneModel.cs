using UnityEngine;

/// <summary>
/// Tells the server about the battle's units: SendCG_STOP says where one stopped (the client's z is
/// the server's x).
/// </summary>
public class SceneModel
{
    public static readonly SceneModel Instance = new SceneModel();

    public void SendCG_STOP(int objectId, Vector3 position)
    {
        NetService.Send(new C2002_CG_STOP_1003 { objectId = objectId, dX = position.z, dY = position.x });
    }
}
