using UnityEngine;

public class UICheckBoxDisable : MonoBehaviour
{
    public UISprite _spriteTarget;
    public string _strSpriteEnable;
    public string _strSpriteDisable;

    /// <summary>
    /// Only reads collider state at enable time; later collider changes do not update the sprite.
    /// </summary>
    void OnEnable()
    {
        // 활성화 시점에서는 Collider 활성화 체크가 되지 않은 상태
        // 바로 체크해도 무관
        if (collider == null)
            return;
        _spriteTarget.spriteName = (collider.enabled) ? _strSpriteEnable : _strSpriteDisable;
    }
}
