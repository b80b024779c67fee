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
-- Sign-in from Lua: the uid of each success, the text of each failure.
function Game.login()
    Game.answers = {}
    LoginWrap.RemoveTriggerEvent()
    LoginWrap.loginSuccess_callback = LoginWrap.loginSuccess_callback + function(uid) table.insert(Game.answers, uid) end
    LoginWrap.loginFail_callback = LoginWrap.loginFail_callback + function(e) table.insert(Game.answers, e) end
    LoginWrap.Init()
    LoginWrap.LogIn()
end
function Game.answered() return table.concat(Game.answers, ",") end
function Game.notify(repeatType) LocalNotificationWrap.ScheduleNotification(7, "t", "x", 30, repeatType or LocalNotificationWrap.RepeatType.Day) end
