/*
 * Lazily creates one shared instance that picks a random tip string from LangManager.
 */
using UnityEngine;
using System;

public class GameTipManager {
 
 private static GameTipManager _instance = null;
 private GameTipManager()
 {
  
 }
 
 public static GameTipManager GetInstance()
 {
  if (_instance == null) _instance = new GameTipManager();
  return _instance;
 }
 
 public string GetRandomTip()
 {
  // Names the class in full because both using directives bring in a Random type; the range gives
  // ids 60 to 88.
  int random = UnityEngine.Random.Range(60,89);
  return LangManager.GetInstance().GetString(random).Trim();
 }
}
