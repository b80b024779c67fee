local helper = require "Logic.Helper"
Game = {}
function Game.ctor(...)
    return helper.greet("Game"), select('#', ...)
end
function Game.fail() error("boom") end
