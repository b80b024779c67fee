local helper = require "Logic.Helper"
Game = {}
function Game.ctor(...)
    return helper.greet("Game"), select('#', ...)
end
function Game.fail() error("boom") end
-- Inside a coroutine: a fresh require, a binding's getter and a binding's error.
function Game.inCoroutine(jz)
    return select(2, coroutine.resume(coroutine.create(function()
        package.loaded["Logic.Helper"] = nil
        local again = require "Logic.Helper"
        local ok, err = pcall(function() jz.ctrlName = {} end)
        return again.greet(jz.ctrlName), err
    end)))
end
