-- The stand-in game: only what the client's boot calls.
Game = Game or {}

function Game.ctor()
    Game.running = true
    print("Game.ctor: the stand-in game is running")
end

function Game.isRunning()
    return Game.running == true
end
