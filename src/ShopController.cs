using System;
using UnityEngine;

/// <summary>
/// The store; Wear is one store item as Data.json lists it.
/// </summary>
public class ShopController : MonoBehaviour
{
    [Serializable]
    public class Wear
    {
        public int id;
        public int price;
        public string label_ru;
    }
}
