/*
 * Gathers extension methods that switch Unity components on and off without deactivating their
 * GameObject. They flip the enabled flag of a Renderer, a 3D Collider or a Collider2D, or call
 * SetActive on the owning GameObject. Every lookup uses GetComponent, so only components on the
 * receiver's own GameObject are touched, never those on its children. Most toggles check each
 * component for null first, so an object that lacks a renderer or collider skips that part rather
 * than failing. The final pair reaches any component type through reflection on a bool property
 * named enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Reflection;

public static class ActiveExtention
{
    #region Button
    //버튼 활성 처리
    public static void ButtonOn(this Button _this)
    {
        // This only switches the Button script; the Image and other graphics stay visible.
        _this.enabled = true;
    }

    //버튼 비 활성 처리
    public static void ButtonOff(this Button _this)
    {
        // Only the Button's enabled flag changes; interactable and the GameObject's active state
        // are left as they were.
        _this.enabled = false;
    }
    #endregion

    #region Collider On/Off
    //기타의 GameObject 켜기
    public static void Enable(this GameObject _this)
    {
        // Each of the three component types is looked up on its own, so an object with a renderer
        // but no collider (or the reverse) still has the parts it owns switched on. GetComponent
        // runs twice per type, once for the check and once for the write.
        if(_this.GetComponent<Renderer>() != null)
            _this.GetComponent<Renderer>().enabled = true;
        if (_this.GetComponent<Collider>() != null)
            _this.GetComponent<Collider>().enabled = true;
        if (_this.GetComponent<Collider2D>() != null)
            _this.GetComponent<Collider2D>().enabled = true;
    }

    //기타의 GameObject 끄기
    public static void Disable(this GameObject _this)
    {
        // Mirrors Enable with the same three lookups set to false. The GameObject itself stays
        // active, so its other scripts keep running.
        if (_this.GetComponent<Renderer>() != null)
            _this.GetComponent<Renderer>().enabled = false;
        if (_this.GetComponent<Collider>() != null)
            _this.GetComponent<Collider>().enabled = false;
        if (_this.GetComponent<Collider2D>() != null)
            _this.GetComponent<Collider2D>().enabled = false;
    }

    //기타의 Transform 켜기
    public static void Enable(this Transform _this)
    {
        // Transform.GetComponent searches the Transform's GameObject, so this behaves exactly like
        // the GameObject overload.
        if (_this.GetComponent<Renderer>() != null)
            _this.GetComponent<Renderer>().enabled = true;
        if (_this.GetComponent<Collider>() != null)
            _this.GetComponent<Collider>().enabled = true;
        if (_this.GetComponent<Collider2D>() != null)
            _this.GetComponent<Collider2D>().enabled = true;
    }

    //기타의 Transform 끄기
    public static void Disable(this Transform _this)
    {
        // Same lookups as the GameObject Disable; children of this Transform are not affected.
        if (_this.GetComponent<Renderer>() != null)
            _this.GetComponent<Renderer>().enabled = false;
        if (_this.GetComponent<Collider>() != null)
            _this.GetComponent<Collider>().enabled = false;
        if (_this.GetComponent<Collider2D>() != null)
            _this.GetComponent<Collider2D>().enabled = false;
    }
    #endregion

    #region 활성화 체크

    //GameObject의 Render Check - Active
    public static bool isRenderer(this GameObject _this)
    {
        // Returns false both when there is no Renderer and when the Renderer exists but is
        // disabled, so a caller cannot tell the two cases apart from the result.
        if (_this.GetComponent<Renderer>() == null)
        {
            return false;
        }
        else
        {
            return _this.GetComponent<Renderer>().enabled;
        }
    }
    //Transform의 Render Check - Active
    public static bool isRenderer(this Transform _this)
    {
        // Same rule as the GameObject overload: a missing Renderer reads as not rendering.
        if (_this.GetComponent<Renderer>() == null)
        {
            return false;
        }
        else
        {
            return _this.GetComponent<Renderer>().enabled;
        }
    }

    //SpriteRenderer의 isShow Check
    public static bool IsShow(this SpriteRenderer _this)
    {
        // Reports only the component's enabled flag. A SpriteRenderer with alpha 0, no sprite or
        // an inactive GameObject still returns true here.
        if (_this.enabled) return true;
        else return false;
    }
    //SpriteRenderer의 isEnable Check
    public static bool isEnable(this SpriteRenderer _this)
    {
        // Gives the same result as IsShow for the same SpriteRenderer.
        if(_this.enabled) return true;
        else return false;
    }
    //액티브 상태인가?
    public static bool ActiveSelf(this Transform _this)
    {
        // activeSelf reflects only this object's own flag, so it stays true while an inactive
        // parent hides the object; activeInHierarchy would capture that case.
        return _this.gameObject.activeSelf;
    }

    //액티브 상태인가?
    public static bool ActiveSelf(this SpriteRenderer _this)
    {
        return _this.gameObject.activeSelf;
    }

    //Self..상태인가?
    public static bool ActiveSelf(this Light _this)
    {
        return _this.gameObject.activeSelf;
    }

    #endregion

    //플레이 애니메이션
    public static void PlayAnime(this UnityEngine.Animator _this, string _name)
    {
        // A disabled Animator does not advance, so it is switched on before Play, which looks the
        // state up by name in the Animator's controller.
        if (!_this.enabled)
        {
            _this.enabled = true;
        }
        _this.Play(_name);
    }

    /// <summary>
    /// Covers any MonoBehaviour subclass. Transform, SpriteRenderer and Light are not
    /// MonoBehaviours, which is why they have their own overloads.
    /// </summary>
    public static bool ActiveSelf<T>(this T _this) where T : MonoBehaviour
    {
        return _this.gameObject.activeSelf;
    }

    #region Public Collider2D Function

    public static void Enable(this Collider2D _this)
    {
        // An extension method can be called through a null reference, and Unity's null comparison
        // also treats a destroyed collider as null, so this check lets an unassigned or destroyed
        // collider pass without throwing.
        if (_this != null)
            _this.enabled = true;
    }

    public static void Disable(this Collider2D _this)
    {
        if (_this != null)
            _this.enabled = false;
    }

    #endregion

    #region Set & Inter Function

    #region Public SetActive Functions
    /// <summary>
    /// Activates or deactivates the whole GameObject, which also affects every other component on
    /// it and all its children. Enable and Disable, by contrast, leave the GameObject active.
    /// </summary>
    public static void SetActive<T>(this T _this, bool active) where T : MonoBehaviour
    {
        _this.gameObject.SetActive(active);
    }

    /// <summary>
    /// Transform, SpriteRenderer and Light do not satisfy the MonoBehaviour constraint of
    /// SetActive&lt;T&gt;, so each has its own overload.
    /// </summary>
    public static void SetActive(this Transform _this, bool active)
    {
        _this.gameObject.SetActive(active);
    }

    public static void SetActive(this SpriteRenderer _this, bool active)
    {
        _this.gameObject.SetActive(active);
    }

    public static void SetActive(this Light _this, bool active)
    {
        _this.gameObject.SetActive(active);
    }
    #endregion
    #region Public Enable & Disable Functions

    public static void Enable(this SpriteRenderer _this)
    {
        // No null check is needed for the Renderer: the SpriteRenderer is itself a Renderer on
        // this GameObject, so the lookup always finds one.
        _this.GetComponent<Renderer>().enabled = true;
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }

    public static void Disable(this SpriteRenderer _this)
    {
        // The colliders are switched off together with the renderer, so a hidden sprite stops
        // receiving hits and raycasts as well.
        _this.GetComponent<Renderer>().enabled = false;
        if (_this.GetComponent<Collider>() != null)
            _this.GetComponent<Collider>().enabled = false;
        if (_this.GetComponent<Collider2D>() != null)
            _this.GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Only the Renderer is switched, and colliders stay as they are, unlike Enable. For a
    /// Transform or SpriteRenderer receiver, C# picks the matching non-generic overload, because it
    /// ties on parameter type and the non-generic method wins the tie.
    /// </summary>
    public static void Show<T>(this T _this) where T : Component
    {
        var renderer = _this.gameObject.GetComponent<Renderer>();
        if (renderer != null)
        {
            renderer.enabled = true;

        }
    }

    public static void Hide<T>(this T _this) where T : Component
    {
        var renderer = _this.gameObject.GetComponent<Renderer>();
        if (renderer != null)
        {
            renderer.enabled = false;

        }
    }


    public static void Show(this GameObject _this)
    {
        if (_this.GetComponent<Renderer>() != null)
            _this.GetComponent<Renderer>().enabled = true;
    }


    public static void Hide(this GameObject _this)
    {
        if (_this.GetComponent<Renderer>() != null)
            _this.GetComponent<Renderer>().enabled = false;
    }




    public static void Show(this Transform _this)
    {
        if (_this.gameObject.GetComponent<Renderer>() != null)
            _this.gameObject.GetComponent<Renderer>().enabled = true;
    }



    public static void Hide(this Transform _this)
    {
        if (_this.gameObject.GetComponent<Renderer>() != null)
            _this.gameObject.GetComponent<Renderer>().enabled = false;
    }



    /// <summary>
    /// Toggles this SpriteRenderer directly instead of looking one up, so no null check applies.
    /// </summary>
    public static void Show(this SpriteRenderer _this)
    {
        _this.enabled = true;
    }

    public static void Hide(this SpriteRenderer _this)
    {
        _this.enabled = false;
    }
    #endregion
    #region Public Enable & Disable Colider Functions

    /// <summary>
    /// Touches colliders only. The Renderer's state is left unchanged, so an object can become
    /// hittable again without being shown.
    /// </summary>
    public static void VailCollider(this Transform _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }


    public static void VailCollider(this GameObject _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }


    public static void VailCollider(this SpriteRenderer _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }


    /// <summary>
    /// This generic form serves MonoBehaviour receivers. SpriteRenderer, Transform and GameObject
    /// use the dedicated overloads because they do not meet the constraint.
    /// </summary>
    public static void VailCollider<T>(this T _this) where T : MonoBehaviour
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }

    public static void InVailCollider<T>(this T _this) where T : MonoBehaviour
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = false;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = false;
        }
    }



    /// <summary>
    /// Walks the list in index order. An empty list does nothing, and each element must be non-null
    /// because GetComponent is called on it directly.
    /// </summary>
    public static void InVailBtnCollider<T>(this List<T> _this) where T : MonoBehaviour
    {
        for (int i = 0; i < _this.Count; i++)
        {
            if (_this[i].GetComponent<Collider>() != null)
            {
                _this[i].GetComponent<Collider>().enabled = false;
            }
            if (_this[i].GetComponent<Collider2D>() != null)
            {
                _this[i].GetComponent<Collider2D>().enabled = false;
            }
        }
    }

    /// <summary>
    /// SpriteRenderer is not a MonoBehaviour, so it needs this separate list overload; its body
    /// matches the generic one.
    /// </summary>
    public static void InVailBtnCollider(this List<SpriteRenderer> _this)
    {
        for (int i = 0; i < _this.Count; i++)
        {
            if (_this[i].GetComponent<Collider>() != null)
            {
                _this[i].GetComponent<Collider>().enabled = false;
            }
            if (_this[i].GetComponent<Collider2D>() != null)
            {
                _this[i].GetComponent<Collider2D>().enabled = false;
            }
        }
    }



    /// <summary>
    /// Has the same effect as VailCollider for a GameObject.
    /// </summary>
    public static void ColliderOn(this GameObject _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }

    public static void ColliderOff(this GameObject _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = false;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = false;
        }
    }

    public static void ColliderOn<T>(this T _this) where T : Component
    {
        // Both lookups happen before any write, and each result is kept in a local, so
        // GetComponent runs once per type.
        var collider = _this.gameObject.GetComponent<Collider>();
        var collider2D = _this.gameObject.GetComponent<Collider2D>();

        if (collider != null)
        {
            collider.enabled = true;
        }
        if (collider2D != null)
        {
            collider2D.enabled = true;
        }
    }

    public static void ColliderOff<T>(this T _this) where T : Component
    {
        var collider = _this.gameObject.GetComponent<Collider>();
        var collider2D = _this.gameObject.GetComponent<Collider2D>();

        if (collider != null)
        {
            collider.enabled = false;
        }
        if (collider2D != null)
        {
            collider2D.enabled = false;
        }
    }


    public static void InVailCollider(this SpriteRenderer _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = false;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = false;
        }
    }



    public static void InVailCollider(this Transform _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = false;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = false;
        }
    }

    /// <summary>
    /// Switches off the 3D and 2D colliders on the GameObject and leaves its Renderer as it is.
    /// </summary>
    public static void InVailCollider(this GameObject _this)
    {
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = false;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = false;
        }
    }
    #endregion

    //컬리더 온
    public static void Vaild(this SpriteRenderer _this)
    {
        // Color.white is (1, 1, 1, 1), so any earlier tint or fade alpha is overwritten before the
        // colliders come back on.
        _this.color = Color.white;
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = true;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = true;
        }
    }

    public static void Invaild(this SpriteRenderer _this)
    {
        // Color.gray is (0.5, 0.5, 0.5, 1), so the sprite is drawn at half brightness and fully
        // opaque while its colliders stop receiving hits.
        _this.color = Color.gray;
        if (_this.GetComponent<Collider>() != null)
        {
            _this.GetComponent<Collider>().enabled = false;
        }
        if (_this.GetComponent<Collider2D>() != null)
        {
            _this.GetComponent<Collider2D>().enabled = false;
        }
    }
    #endregion

    #region Set & Inter Component
    /// <summary>
    /// 컴포넌트의 Enable 속성을 강제로 변경하는 방식.
    /// </summary>
    public static void SetEnable(this Component _this, bool _isEnable)
    {
        // A null component is ignored. GetType returns the runtime type, so the lookup finds the
        // enabled property on the actual class even when the variable is typed as Component.
        if (_this == null) return;
        Type type = _this.GetType();
        // Only a public instance property named enabled that returns bool matches. A Transform has
        // none, so prop is null and the call does nothing.
        PropertyInfo prop = type.GetProperty("enabled", typeof(bool));
        if (prop == null) return;
        prop.SetValue(_this, _isEnable, null);
    }

    public static bool IsEnable(this Component _this)
    {
        // A null component and a type without an enabled property both report true, so such
        // components count as enabled.
        if (_this == null) return true;
        Type type = _this.GetType();
        PropertyInfo prop = type.GetProperty("enabled", typeof(bool));
        if (prop == null) return true;
        // GetValue returns object, which is unboxed to bool; the lookup already fixed the property
        // type to bool.
        return (bool)prop.GetValue(_this, null);
    }

    #endregion
}
