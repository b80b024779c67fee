-- The stand-in game's controllers.
_ctrl = _ctrl or {}

function _ctrl.ShopCtrl(go)
    print("_ctrl.ShopCtrl")
end
