/*
 * Keeps elements in the order they were added and runs a lifecycle step on each element
 * implementing a given type, in that order. Elements are never removed, so OnDestroy disposes but
 * does not forget them, and a later Run still reaches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Keeps the elements of a scene or an object and runs their lifecycle steps.
    /// </summary>
    public abstract class BaseContainer : MonoBehaviour, IContainer
    {
        private readonly List<object> _elements = new List<object>();

        public void AddElement(object p_element)
        {
            _elements.Add(p_element);
        }

        public T GetElement<T>(bool p_isRequired) where T : class
        {
            // OfType matches by assignability, so an interface finds its implementations; with
            // duplicates, the earliest added wins.
            T element = _elements.OfType<T>().FirstOrDefault();

            if (element == null && p_isRequired)
            {
                Debug.LogError($"{GetType().Name}: no element of type {typeof(T).Name}");
            }

            return element;
        }

        public void OnDestroy()
        {
            Run<IDisposeElement>(p_element => p_element.DisposeElement());
        }

        protected void Run<T>(Action<T> p_step)
        {
            foreach (T element in _elements.OfType<T>())
            {
                p_step(element);
            }
        }
    }
}
