/*
 * Manages new-item pips, taking them from a child pool built from a prefab in Awake. AttachPip
 * points a pooled pip at a world transform with an offset. DetachPip removes a pip only if the
 * pool holds it, and SetPipsVisible shows or hides the whole container.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Object = UnityEngine.Object;

public class ShopNewItemPips : MonoBehaviour
{
    [SerializeField] private NewItemPip pipsPrefab;
    private ChildPool<NewItemPip> _pipsPool;

    private void Awake()
    {
        _pipsPool = new(transform, pipsPrefab.gameObject);
    }

    public void SetPipsVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    public NewItemPip AttachPip(Transform worldTransform, Vector2 offset)
    {
        var pip = _pipsPool.Add();
        pip.SetTarget(worldTransform, offset);
        return pip;
    }

    public void DetachPip(NewItemPip pip)
    {
        if (_pipsPool.Contains(itemPip => itemPip == pip))
        {
            _pipsPool.Remove(pip);
        }
    }

    public void DetachAllPips()
    {
        _pipsPool.Clear();
    }
}
