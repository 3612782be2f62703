/*
 * Takes a JSONObject with its version number and returns a JSONObject.
 */
using Framework;

public delegate JSONObject JSONUpgradeProcedure(JSONObject currentObject, int currentVersion);
