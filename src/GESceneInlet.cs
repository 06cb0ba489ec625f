/*
 * Attaches a scene's main script once the scene exists, either by name or as a type from GEInlet's
 * loaded assembly. It logs when no component results.
 */
using UnityEngine;
using System;
public class GESceneInlet: MonoBehaviour {
    public string _mainClassName;
    void Start() {
        //在场景实例化之后加载脚本（脚本里用到了场景的资源）
        if ( !GEInlet.IsDll ) {
            gameObject.AddComponent(_mainClassName);
        } else {
            Type script = GEInlet.GetClass(_mainClassName);
             Component com     = gameObject.AddComponent(script);
            if (com == null) {
                
                Debug.LogError("class component error null "+_mainClassName + " script = "+script);
            }
            
        }
    }
}
