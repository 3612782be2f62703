// The game's Framework library (missing from the commit): a pool of prefab copies kept as children of one parent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Framework
{
    public class ChildPool<T> where T : Component
    {
        private readonly Transform _parent;
        private readonly GameObject _prefab;
        private readonly List<T> _active = new List<T>();
        private readonly List<T> _free = new List<T>();

        public ChildPool(Transform parent, GameObject prefab)
        {
            _parent = parent;
            _prefab = prefab;
        }

        // Reuses a returned child when there is one, else makes a new copy of the prefab.
        public T Add()
        {
            _free.RemoveAll(item => item == null);
            T result;
            if (_free.Count > 0)
            {
                result = _free[_free.Count - 1];
                _free.RemoveAt(_free.Count - 1);
            }
            else
            {
                result = Object.Instantiate(_prefab, _parent).GetComponent<T>();
            }
            result.gameObject.SetActive(true);
            _active.Add(result);
            return result;
        }

        public bool Contains(Func<T, bool> predicate) => _active.Any(predicate);

        public void Remove(T item)
        {
            if (!_active.Remove(item))
                return;
            if (item != null)
            {
                item.gameObject.SetActive(false);
                _free.Add(item);
            }
        }

        public void Clear()
        {
            foreach (var item in _active.ToArray())
                Remove(item);
        }
    }
}
