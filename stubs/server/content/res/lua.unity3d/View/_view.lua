-- The stand-in game's views: the scene the loading view goes to, and the view callbacks.
_view = _view or {}

function _view.toScene()
    return "battle"
end

function _view.ResView(go)
    print("_view.ResView")
end

function _view.ResDestroy(go)
    print("_view.ResDestroy")
end
