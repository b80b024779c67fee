_ctrl = _ctrl or {}
function _ctrl.ShopCtrl(go) _ctrl.last = go end
function _ctrl.Last() return _ctrl.last end
