/*
 * Declares one method, closedCallBack, through which implementers receive a close notification.
 */
using UnityEngine;

public interface GoogleCallBack {
	void closedCallBack();
}
