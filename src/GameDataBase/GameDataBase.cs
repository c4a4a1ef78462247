/*
 * Serializable structs for the inspector that group each character's prefabs and icons, its food
 * and toy preference values, and starting meter values.
 */
using UnityEngine;

/// <summary>
/// シリアライズされた変数を使ってデータベースを構築する
/// インスペクタから変更してデバッグできる
/// </summary>
namespace GameDataBase {
    [System.Serializable]
    public struct CharacterSprites {
        public Character characterPrefab;
        public CharacterForRoomSelect CharacterForRoomSelectPrefab;
        public DrawCharacter bornCharacterPrefab;
        public CharacterForInfo characterForInfoPrefab;
        public Sprite icon;
        public Sprite catIcon;
    }

    [System.Serializable]
    public struct FoodPreference {
        public FoodID foodId;
        public FeelingTpye feelingTpye;
        /// <summary>
        /// The Range attributes here only limit slider input in the inspector; values set from code
        /// are not clamped.
        /// </summary>
        [UnityEngine.Range(0.01f, 0.25f)]
        public float enegryValue;
        [UnityEngine.Range(0.02f, 0.2f)]
        public float growthValue;
    }

    [System.Serializable]
    public struct ToyPreference {
        
        public ToyID toyid;
        public FeelingTpye feelingTpye;

        /// <summary>
        /// This range spans -0.2 to 0.2, so the value may be negative as well as positive.
        /// </summary>
        [UnityEngine.Range(-0.2f, 0.2f)]
        public float loveryValue;

        /// <summary>
        /// Every value in this range is negative, from -0.2 to -0.01.
        /// </summary>
        [UnityEngine.Range(-0.2f, -0.01f)]
        public float useEnegryValue;

        [UnityEngine.Range(0.02f, 0.2f)]
        public float growthValue;

    }

    [System.Serializable]
    public struct InitialParameter {
        /// <summary>
        /// Both starting values are kept between 0 and 1 in the inspector.
        /// </summary>
        [UnityEngine.Range(0f, 1f)]
        public float initailHungryValue;

        [UnityEngine.Range(0f, 1f)]
        public float initailLoveryValue;
    }
}
