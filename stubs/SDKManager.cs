// Stand-in for the ad, billing and rating SDK: prints each call and answers nothing, so no video plays and
// nothing is ever paid.
using System;
using System.Text.Json;
using FruitGarden;
using UnityEngine;

public class SDKManager : MonoBehaviour
{
    public void CallSDK(MsgInfo info)
    {
        Console.WriteLine("SDK " + info.ID + " " + JsonSerializer.Serialize(info.data, new JsonSerializerOptions { IncludeFields = true }));
    }

    public void CallSDK(int id)
    {
        CallSDK(new MsgInfo(id, null));
    }
}
