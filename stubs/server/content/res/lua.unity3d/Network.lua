-- The stand-in game's network module: server pushes arrive here.
Network = Network or {}

function Network.Push(message)
    print("Network.Push: " .. tostring(message))
end
