using System;
using System.Collections.Generic;

/// <summary>
/// Personalizada a lista Generic adicionando eventos para o adicionar e remover objetos, afim
/// de armazenas objetos que são usados na gravação e repetição de sessões.
/// </summary>
/// <typeparam name="T"></typeparam>
namespace AlraLio.Core.Common.Utils
{
    /// <summary>
    /// List that raises an event before an item is added or removed. The events fire only through
    /// this static type, because Add and Remove hide the base methods rather than override them.
    /// </summary>
    public class AlraLioList<T> : List<T>
    {
        public event EventHandler<AlraLioListEventArgs<T>> Adding;

        protected virtual void OnAdd(AlraLioListEventArgs<T> args)
        {
            Adding?.Invoke(this, args);
        }

        public event EventHandler<AlraLioListEventArgs<T>> Removing;

        protected virtual void OnRemoving(AlraLioListEventArgs<T> args)
        {
            Removing?.Invoke(this, args);
        }

        public new void Add(T item)
        {
            OnAdd(new AlraLioListEventArgs<T>() { ObjectItem = item });
            base.Add(item);
        }

        public new bool Remove(T item)
        {
            // Removing fires even when the item is not present and nothing ends up removed.
            OnRemoving(new AlraLioListEventArgs<T>() { ObjectItem = item });
            return base.Remove(item);
        }
    }
}
