/*
 * Adds nothing to UIScriptBehaviour, whose deferred data commit it inherits.
 */
using UnityEngine;

public class UIItemRenderer : UIScriptBehaviour{

}
