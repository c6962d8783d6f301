/*
 * Declares an empty page type that adds nothing to XPage.
 */
using UnityEngine;

public class XQuestPage : XPage {
	
}
