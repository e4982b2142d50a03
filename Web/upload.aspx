<%@ Page Language="C#" AutoEventWireup="true" Inherits="NewControl.Uploader" %>
