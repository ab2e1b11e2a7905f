-- The game's main script for the host example: the entry function that the start calls, and the
-- handlers that UIStart calls when a screen opens and closes.
function Main()
    Method.DebugLog("main.lua: Main() runs, angle = " .. Method.GetAngleByTwoPoint(0, 0, 0, -1, false), "00FF00")
end

function c2l_OnUIStart(strName)
    Method.DebugLog("UI opened: " .. strName, "00FF00")
end

function c2l_OnUIDestroy(strName)
    Method.DebugLog("UI closed: " .. strName, "00FF00")
end
