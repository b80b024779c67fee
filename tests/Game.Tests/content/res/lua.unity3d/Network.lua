Network = Network or { pushed = {} }
function Network.Push(message) table.insert(Network.pushed, message) end
function Network.Pushed() return table.concat(Network.pushed, ",") end
