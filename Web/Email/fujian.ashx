<%@ WebHandler Language="C#" Class="Email_fujian" %>
