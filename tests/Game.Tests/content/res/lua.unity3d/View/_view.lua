_view = _view or { calls = {} }
function _view.ResView(go) table.insert(_view.calls, "open") end
function _view.ResDestroy(go) table.insert(_view.calls, "destroy") end
function _view.Calls() return table.concat(_view.calls, ",") end
function _view.toScene() return "battle" end
