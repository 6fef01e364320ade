-- The game's Lua entry: LuaMgr.InitStart calls Main().
function Main()
    print("lua main start")
end
