-- The game's Lua entry: LuaMgr.InitStart calls Main().
Game = {}

function Main()
    print("lua main start")
    -- The Main start's GameMgr starts Lua under the loading view; the Robot start has neither.
    if GameMgr.Instance ~= nil then
        LoadingAssets.Instance:LoadBattleAsset()
    end
end

-- LoadingAssets calls it once the start's bundles are loaded.
function Game.LoadAssetsFinish()
    LoadingAssets.Instance:Destroy()
end
