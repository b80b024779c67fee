-- The stand-in game: only what the client's boot calls.
Game = {}

function Game.ctor()
    Game.started = true
    return "started"
end
