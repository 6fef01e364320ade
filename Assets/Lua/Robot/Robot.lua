-- The robot script: connects a few robot players to the game server and sends one message once each is connected.
Robot = {}

local ids = { 1001, 1002 }

function Robot.Init(go)
    -- The game server: LuaConfig.Host/Port when set, else the login server's host and port 10083.
    local host = LuaConfig.Host ~= "" and LuaConfig.Host or string.match(ServerConfig.LoginUrl, "//([^:/]+)")
    local port = tonumber(LuaConfig.Port) or 10083
    local mgr = RobotSocketMgr.Instance
    for _, id in ipairs(ids) do
        -- Connect hands the manager's current OnConnect to the new socket, so each robot keeps its own.
        mgr.OnConnect = function()
            print("robot " .. id .. " connected")
            mgr:Send(id, 1, '{"id":' .. id .. '}')
        end
        mgr:Connect(host, port, id)
    end
end
