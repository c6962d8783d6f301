/*
 * An XPage with no members of its own, so it adds nothing beyond its base class.
 */
using UnityEngine;

public class XMessageBoardPage : XPage 
{
}
