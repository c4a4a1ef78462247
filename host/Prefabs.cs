// The prefabs kept outside the scenes (built once, as assets): per character the Character, CharacterForRoomSelect,
// DrawCharacter and CharacterForInfo prefabs referenced from the CharacterDataBase asset, and the outside pools'
// Cat and Coin. Missing art is a blank named sprite.
using System;
using UnityEngine;
using UnityEngine.UI;
using GameDataBase;
using uTools;

public static class Prefabs
{
	public static CharacterDataBase CharacterDataBase { get; private set; }
	public static Cat Cat { get; private set; }
	public static Coin Coin { get; private set; }

	public static void Build()
	{
		if (CharacterDataBase != null) return;
		using (EngineHost.AssetScope())
		{
			CharacterDataBase = B.Asset<CharacterDataBase>("CharacterDataBase.json");
			var list = CharacterDataBase.CharacterDataList;
			for (int i = 0; i < list.Count; i++)
			{
				var id = (CharacterID)i;
				var sprites = new CharacterSprites
				{
					characterPrefab = Character(id),
					CharacterForRoomSelectPrefab = Simples<CharacterForRoomSelect>(id, "characterId"),
					bornCharacterPrefab = Draw(id),
					characterForInfoPrefab = Simples<CharacterForInfo>(id, "characterID"),
					icon = B.Sprite(id + "_icon"),
					catIcon = B.Sprite(id + "_cat_icon"),
				};
				B.Set(list[i], "characterSprites", sprites);
			}
			Cat = BuildCat();
			Coin = BuildCoin();
		}
	}

	/// <summary>The three faces, normal shown.</summary>
	static Image[] Faces(Transform body, string prefix)
	{
		return new[]
		{
			B.Img("normal", body).Also(i => i.sprite = B.Sprite(prefix + "_normal")),
			B.Img("smile", body, false).Also(i => i.sprite = B.Sprite(prefix + "_smile")),
			B.Img("cry", body, false).Also(i => i.sprite = B.Sprite(prefix + "_cry")),
		};
	}

	static T Body<T>(string name, Transform parent, CharacterID id, bool active) where T : Creature
	{
		Image image = B.Img(name, parent, active);
		image.sprite = B.Sprite(id + "_" + name.ToLower());
		T body = B.Add<T>(image.gameObject);
		Image[] faces = Faces(image.transform, id + "_" + name.ToLower());
		B.Set(body, "normalFace", faces[0]);
		B.Set(body, "smileFace", faces[1]);
		B.Set(body, "cryFace", faces[2]);
		// タップで反応する（シーンでは体の Button の OnClick に OnTapReaction を結線）
		B.Wire("CatBody", image.transform, body, "OnTapReaction");
		return body;
	}

	static Character Character(CharacterID id)
	{
		Character c = B.New<Character>("Character", null);
		B.Set(c, "characterId", id);
		Body<Baby>("Baby", c.transform, id, true);
		Body<Child>("Child", c.transform, id, false);
		Body<Adult>("Adult", c.transform, id, false);
		return c;
	}

	static void Simple<T>(string name, Transform parent, CharacterID id, bool active) where T : SimpleCreature
	{
		Image image = B.Img(name, parent, active);
		image.sprite = B.Sprite(id + "_" + name.Replace("Simple", "").ToLower());
		Faces(image.transform, id + "_" + name.Replace("Simple", "").ToLower());
		B.Reset(B.Add<T>(image.gameObject));
	}

	/// <summary>A simple cat (room select, character info): the three stages' bodies, then the editor's Reset.</summary>
	static T Simples<T>(CharacterID id, string idField) where T : MonoBehaviour
	{
		T c = B.New<T>(typeof(T).Name, null);
		B.Set(c, idField, id);
		Simple<SimpleBaby>("SimpleBaby", c.transform, id, true);
		Simple<SimpleChild>("SimpleChild", c.transform, id, false);
		Simple<SimpleAdult>("SimpleAdult", c.transform, id, false);
		B.Reset(c);
		return c;
	}

	/// <summary>The drawn cat: body Image and Button on the root, the three face Images (normal, smile, cry) below.</summary>
	static DrawCharacter Draw(CharacterID id)
	{
		GameObject go = B.Go("DrawCharacter");
		B.Add<Image>(go).sprite = B.Sprite(id + "_baby");
		B.Add<Button>(go);
		DrawCharacter d = B.Add<DrawCharacter>(go);
		B.Set(d, "characterID", id);
		Faces(go.transform, id + "_baby");
		B.Call(d, "GetButtonReference");   // [ContextMenu("Get Button Reference")]
		return d;
	}

	/// <summary>A pool's cat: the scene's EventTrigger (PointerEnter → Cat.OnPointerEnter) is a Button here.</summary>
	static Cat BuildCat()
	{
		GameObject go = B.Go("Cat");
		B.Add<Image>(go).sprite = B.Sprite("outside_cat");
		B.Add<Animator>(go);
		B.Add<uTweenPosition>(go).enabled = false;
		Cat cat = B.Add<Cat>(go);
		B.Set(cat, "coinImage", B.Img("CoinImage", go.transform));
		B.Listen(B.Add<Button>(go).onClick, cat, "OnPointerEnter");
		return cat;
	}

	/// <summary>A pool's coin: the scene's EventTrigger (PointerEnter → Coin.OnPointEnter) is a Button here.</summary>
	static Coin BuildCoin()
	{
		GameObject go = B.Go("Coin");
		B.Add<Image>(go).sprite = B.Sprite("coin_hit_area");
		B.Add<uTweenPosition>(go).enabled = false;
		Coin coin = B.Add<Coin>(go);
		B.Set(coin, "fallDistance", 80f);
		B.Set(coin, "standCoinImage", B.Img("StandCoin", go.transform));
		B.Set(coin, "lieCoinImage", B.Img("LieCoin", go.transform, false));
		Image shine = B.Img("Shine", go.transform, false);
		B.Clip(B.Add<Animation>(shine.gameObject), "CoinShine", 1f);
		B.Set(coin, "shineImage", shine);
		B.Set(coin, "fallCurve", B.Linear());
		B.Set(coin, "getCoinCurev", B.Linear());
		B.Listen(B.Add<Button>(go).onClick, coin, "OnPointEnter");
		return coin;
	}

	static T Also<T>(this T t, Action<T> a)
	{
		a(t);
		return t;
	}
}
