using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Passes each notification to the observers registered under its name, in the order they
/// registered, by calling the observer's own method of that name. A method that returns an
/// IEnumerator is started as a coroutine on its observer. Destroyed observers are dropped.
/// </summary>
public class NotificationCenter {
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();
	public static NotificationCenter DefaultCenter (){
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}
	public virtual void AddObserver ( Component observer , string name ){
		if (!observers.ContainsKey(name)) {
			observers[name] = new List<Component>();
		}
		observers[name].Add(observer);
	}
	public virtual void PostNotification ( UnityEngine.Object sender , string name , object data ){
		List<Component> list;
		if (!observers.TryGetValue(name, out list)) {
			return ;
		}
		list.RemoveAll(observer => observer == null);
		Notification notification = new Notification(sender, name, data);
		foreach (Component observer in list.ToArray()) {
			// An earlier observer may have destroyed this one.
			if (observer == null) {
				continue;
			}
			MethodInfo method = observer.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object result = method.Invoke(observer, BindingFlags.DoNotWrapExceptions, null, new object[] { notification }, null);
			if (result is IEnumerator) {
				((MonoBehaviour)observer).StartCoroutine((IEnumerator)result);
			}
		}
	}
}
