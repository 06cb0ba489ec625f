/*
 * Message holding a name, a sender object and an optional user dictionary. NotificationCenter
 * builds one per post and passes it to each handler.
 */
using System;
using System.Collections.Generic;
public class Notification  {

    private string _name;
    private object _object;
    private Dictionary<string, object> _userInfo;

    public Notification(string name, object obj, Dictionary<string, object> userInfo) {
        _name       = name;
        _object     = obj;
        _userInfo   = userInfo;
    }
    public object Object {
        get { return _object; }
    }
    public Dictionary<string,object> UserInfo {
        get { return _userInfo; }
    }

}
