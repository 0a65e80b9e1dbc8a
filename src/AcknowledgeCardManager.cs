/*
 * Dispatches acknowledge-card events by ID. Each method builds the class name "A" + ID, creates a
 * new object of that type with Activator and invokes Implement, CreateCard or DeleteCard on it by
 * reflection. Because each call works on a new object, only static fields, such as A4010.count,
 * keep their values between calls.
 */
using System;
using System.Reflection;
using UnityEngine;

public class AcknowledgeCardManager : MonoBehaviour
{
  public static AcknowledgeCardManager Instance;

  public void Awake()
  {
    // The last manager to run Awake becomes the shared instance.
    Instance = this;
  }

  public void AcknowledgeImpl(string AckCard)
  {
    Type type = Type.GetType("A" + AckCard);
    // If no class matches the name, Type.GetType returns null and CreateInstance throws.
    object obj = Activator.CreateInstance(type);
    MethodInfo methodInfo = type.GetMethod("Implement");
    object[] parametersArray = new object[] { }; // 如果方法无参数，传入null或空数组
    methodInfo.Invoke(obj, parametersArray);
  }

  public void AddAcknowledge(string AckCard)
  {
    // The ID is added before CreateCard runs, so CreateCard already sees its own ID in the deck.
    PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.Add(AckCard);
    Type type = Type.GetType("A" + AckCard);
    object obj = Activator.CreateInstance(type);
    MethodInfo methodInfo = type.GetMethod("CreateCard");
    object[] parametersArray = new object[] { }; // 如果方法无参数，传入null或空数组
    methodInfo.Invoke(obj, parametersArray);
  }

  public void DeleteAcknowledge(string AckCard)
  {
    PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.Remove(AckCard);
    Type type = Type.GetType("A" + AckCard);
    object obj = Activator.CreateInstance(type);
    MethodInfo methodInfo = type.GetMethod("DeleteCard");
    object[] parametersArray = new object[] { }; // 如果方法无参数，传入null或空数组
    methodInfo.Invoke(obj, parametersArray);
  }
}
