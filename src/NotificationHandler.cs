/*
 * Queues notification requests and spawns at most one Notification per frame as a child of this
 * object, at least minTimeBetweenNotifications seconds apart.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

public class NotificationHandler : SingletonBehaviour<NotificationHandler>
{
	[SerializeField] private float minTimeBetweenNotifications = 0.5f;
	private float _lastNotificationTime;

	private struct QueueItem
	{
		public string Text;
		public float Duration;
	}

	private Queue<QueueItem> _queue;

	[SerializeField] private Notification notificationPrototype;

	public void ShowNotification(string text, float duration = 3.0f)
	{
		// The queue is created on first use; Update copes with it still being null.
		_queue ??= new Queue<QueueItem>();
		var item = new QueueItem();
		item.Text = text;
		item.Duration = duration;
		_queue.Enqueue(item);
	}

	private void Update()
	{
		// If item in queue, and time since last notification is greater than minimum
		if (_queue?.Count > 0 && (Time.time - _lastNotificationTime) > minTimeBetweenNotifications)
		{
			var notification = Instantiate(notificationPrototype, transform);
			var item = _queue.Dequeue();
			notification.Initialize(item.Text, item.Duration);
			_lastNotificationTime = Time.time;
		}
	}
}
